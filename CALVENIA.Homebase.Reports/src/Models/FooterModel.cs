/*
 * Builds a page's footer control from a UserControl type. Render stores the page, creates a new
 * instance of the type and makes this model its DataContext, so the control can bind to Page and
 * Report.
 */
using System;
using System.Windows.Controls;

namespace CALVENIA.Homebase.Reports.Models
{
    public class FooterModel
    {
        Type _headerType;

        public FooterModel(Type headerType)
        {
            this._headerType = headerType;
        }

        public PageModel Page { get; internal set; }
        public ReportModel Report { get; internal set; }

        public UserControl Render(PageModel pageModel)
        {
            Page = pageModel;
            var control = (UserControl)Activator.CreateInstance(_headerType);
            control.DataContext = this;
            return control;
        }

        public FooterModel Clone()
        {
            // The shallow copy shares the control type and the current Page and Report references,
            // so each page's copy can later set its own.
            return (FooterModel)this.MemberwiseClone();
        }

    }
}
