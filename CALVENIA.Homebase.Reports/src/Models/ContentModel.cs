/*
 * Stands for one content block by its UserControl type. Each Render call stores the page being
 * rendered and returns a new instance of that type, bound to this model so the control can read
 * Page and Report.
 */
using System;
using System.Windows.Controls;

namespace CALVENIA.Homebase.Reports.Models
{
    public class ContentModel
    {
        Type _contentType;

        public ContentModel(Type contentType)
        {
            this._contentType = contentType;
        }
        public PageModel Page { get; internal set; }
        public ReportModel Report { get; internal set; }

        public UserControl Render(PageModel pageModel)
        {
            Page = pageModel;
            // The type must derive from UserControl and have a public parameterless constructor,
            // or this line throws.
            var control = (UserControl)Activator.CreateInstance(_contentType);
            control.DataContext = this;
            return control;
        }

        public ContentModel Clone()
        {
            return (ContentModel)this.MemberwiseClone();
        }
    }
}
