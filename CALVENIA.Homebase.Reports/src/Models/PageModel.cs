/*
 * Holds one page's header, footer and content models and builds the WPF visual for that page.
 * RenderPage lays header, content and footer into three star-sized rows, scales each with a
 * Viewbox, and lays the whole page out at PrintHelper.PrintableAreaMarginAdj. That size stays
 * empty until PrintHelper.Initialize has set it. PageNumber and PageCount raise PropertyChanged,
 * so controls bound through Page update when the booklet renumbers.
 */
using CALVENIA.Homebase.Reports.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;


namespace CALVENIA.Homebase.Reports.Models
{
    public class PageModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Star weights split the height left inside the 10-unit margin in the ratio 1:4:0.3. With
        /// 530 units, the header gets 100, the content 400 and the footer 30.
        /// </summary>
        static GridLength _height1 = new GridLength(1, GridUnitType.Star);
        static GridLength _height2 = new GridLength(4, GridUnitType.Star);
        static GridLength _height3 = new GridLength(0.3, GridUnitType.Star);
        static Thickness _margin = new Thickness(10);

        private HeaderModel _header;
        private List<ContentModel> _contents = new List<ContentModel>();
        private FooterModel _footer;

        private int _pageNumber;
        public int PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; OnPropertyChanged(); }
        }

        private int _pageCount;
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; OnPropertyChanged(); }
        }

        public UserControl RenderedPage { get; set; }

        /// <summary>
        /// Called with the owning report, so the header, footer and content copies can expose it as
        /// Report to their controls.
        /// </summary>
        internal void SetReportModel(ReportModel model)
        {
            this._footer.Report = model;
            this._header.Report = model;
            foreach (var c in this._contents)
            {
                c.Report = model;
            }
        }

        /// <summary>
        /// Templates are cloned shallowly, so each page sets Page and Report on its own copies
        /// without changing the shared templates or other pages.
        /// </summary>
        public PageModel(HeaderModel header, FooterModel footer, params ContentModel[] contents)
        {
            this._footer = footer.Clone();
            this._header = header.Clone();


            foreach (var r in contents)
            {
                this._contents.Add(r.Clone());
            }
        }

        public void AddContent(ContentModel content)
        {
            this._contents.Add(content.Clone());
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal UserControl RenderPage(int pageNmber, int pageCount, bool display)
        {
            // Pages of a hidden report get number 0 but still carry the total count.
            PageNumber = display ? pageNmber : 0;
            PageCount = pageCount;

            var grid = new Grid()
            {
                Margin = _margin
            };
            grid.RowDefinitions.Add(new RowDefinition() { Height = _height1 });
            grid.RowDefinitions.Add(new RowDefinition() { Height = _height2 });
            grid.RowDefinitions.Add(new RowDefinition() { Height = _height3 });

            var header = this._header.Render(this);
            var viewboxHeader = new Viewbox() { Child = header };

            var footer = this._footer.Render(this);
            var viewboxFooter = new Viewbox() { Child = footer };

            var content = new StackPanel();
            foreach (var r in this._contents)
            {
                content.Children.Add(r.Render(this));
            }
            // Contents stack in list order, and the Viewbox scales the whole stack to fit the
            // middle row, anchored to its top.
            var viewboxContent = new Viewbox() { VerticalAlignment = VerticalAlignment.Top, Child = content };

            grid.Children.Add(viewboxHeader);
            grid.Children.Add(viewboxContent);
            grid.Children.Add(viewboxFooter);

            Grid.SetRow(viewboxHeader, 0);
            Grid.SetRow(viewboxContent, 1);
            Grid.SetRow(viewboxFooter, 2);

            // The page is measured and arranged here because it is not in any window yet. This
            // gives it a laid-out size before it is framed on screen, printed or exported.
            var pageSize = PrintHelper.PrintableAreaMarginAdj;
            var renderedPage = new UserControl() { Content = grid };
            renderedPage.Measure(pageSize);
            renderedPage.Arrange(new Rect(0, 0, pageSize.Width, pageSize.Height));
            // Pages of hidden reports are collapsed rather than dropped, and ReportView filters on
            // this Visibility when printing or exporting.
            renderedPage.Visibility = display ? Visibility.Visible : Visibility.Collapsed;
            this.RenderedPage = renderedPage;

            return this.RenderedPage;
        }

        public PageModel Clone()
        {
            // The shallow copy shares the header, the footer, the contents list and RenderedPage
            // with this page.
            return (PageModel)this.MemberwiseClone();
        }
    }

}
