/*
 * Print-preview dialog that pages through, zooms, sets up and prints a Report. A binding to the
 * scroller's vertical offset raises VerticalScrollChanged, which turns the offset back into
 * Report.CurrentPageIndex. Going the other way, page buttons and typed page numbers scroll the
 * preview to a page's layout slot, gated by the focusTxt flag. Page setup copies Report settings
 * into a PageSetUp dialog and, on an accepted change, writes them back and rebuilds the pages.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverlightPrint;

namespace SilverlightPrint
{
    public partial class PrintPreview : System.Windows.Controls.ChildWindow
    {
        public PrintPreview()
        {
            InitializeComponent();
            // Registers an attached "VerticalOffset" property and binds it to
            // PreviewScroller.VerticalOffset; its change callback is the only way scrolling
            // reaches this class, since the scroller's offset raises no event of its own.
            this.SetBinding(DependencyProperty.RegisterAttached("VerticalOffset", typeof(double), this.GetType(), new PropertyMetadata(new PropertyChangedCallback(OnVerticalOffsetChanged))), new Binding("VerticalOffset") { Source = this.PreviewScroller });
            this.VerticalScrollChanged += this.SourceVerticalScrollChanged;
            this.txtPageNo.GotFocus += new RoutedEventHandler(txtPageNo_GotFocus);
            this.layout.Loaded += new RoutedEventHandler(layout_Loaded);

            // Leaves a 20-pixel margin on each side of the host; a 1000-wide host gives a 960-wide
            // scroller.
            this.PreviewScroller.Width = System.Windows.Application.Current.Host.Content.ActualWidth - 20.0 * 2;
        }

        public Report Report { get; set; }

        protected override void OnOpened()
        {
            if (Report.AutoResizePreview)
            {
                FrameworkElement rootElement = System.Windows.Application.Current.RootVisual as FrameworkElement;

                if (rootElement != null)
                {
                    // Removing before adding keeps the handler attached once even if the dialog is
                    // opened more than once.
                    rootElement.SizeChanged -= OnHostSizeChanged;
                    rootElement.SizeChanged += OnHostSizeChanged;
                }
            }

            base.OnOpened();
        }

        private void OnHostSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The resize is queued on the dispatcher rather than run inside the SizeChanged event.
            this.Dispatcher.BeginInvoke(ResizePreview);
        }

        private void layout_Loaded(object sender, RoutedEventArgs e)
        {
            // Fixes the scroller to its measured size so later changes to the pages do not resize
            // it.
            this.PreviewScroller.Width = this.PreviewScroller.ActualWidth;
            this.PreviewScroller.Height = this.PreviewScroller.ActualHeight;
        }

        void txtPageNo_GotFocus(object sender, RoutedEventArgs e)
        {
            focusTxt = true;
        }

        /// <summary>
        /// Set by textbox focus and by the navigation buttons, cleared after a scroll; a
        /// page-number text change only scrolls while it is true.
        /// </summary>
        private bool focusTxt = false;

        public event EventHandler VerticalScrollChanged;

        private void OnVerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (VerticalScrollChanged != null)
                VerticalScrollChanged(this, EventArgs.Empty);
        }

        //改变当前页码
        private void SourceVerticalScrollChanged(object sender, EventArgs e)
        {
            // Floor plus one maps the offset to a 1-based page; with 1000-high pages an offset of
            // 0 gives page 1, 1000 and 1500 give page 2.
            int i = (int)Math.Floor(this.PreviewScroller.VerticalOffset / Report.DefaultPageSize.Height) + 1;
            // Assigns only when the page is in range and different, which avoids redundant updates
            // while scrolling within one page.
            if (i > 0 && i <= Report.TotalPageCount && i != this.Report.CurrentPageIndex)
                this.Report.CurrentPageIndex = i;
        }

        //前页
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (this.Report.CurrentPageIndex > 1)
            {
                this.focusTxt = true;
                this.Report.CurrentPageIndex--;
            }
        }

        //下一页
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (this.Report.CurrentPageIndex < this.Report.TotalPageCount)
            {
                this.focusTxt = true;
                this.Report.CurrentPageIndex++;
            }
        }

        //跳转到输入的页码
        private void txtPageNo_TextChanged(object sender, TextChangedEventArgs e)
        {
            int currentPage;
            // Text that is not a whole number, or that changes while focusTxt is false, is
            // ignored.
            if (int.TryParse(txtPageNo.Text, out currentPage) && focusTxt)
            {
                StackPanel pages = this.layout.Content as StackPanel;
                if (currentPage < 1 || currentPage > pages.Children.Count)
                    return;
                // Typing 3 takes child index 2 and scrolls to the top of its layout slot.
                Rect r = LayoutInformation.GetLayoutSlot(pages.Children[currentPage - 1] as FrameworkElement);
                this.PreviewScroller.ScrollToVerticalOffset(r.Top);
                focusTxt = false;
            }
        }

        //打印
        private void print_Click(object sender, RoutedEventArgs e)
        {
            Report.Busy = true;
            // The page count is saved before printing and written back afterwards, so the preview
            // keeps the count it had before the call.
            var totalPageCount = Report.TotalPageCount;
            Report.PrintForceVector(false);
            Report.TotalPageCount = totalPageCount;
            Report.Busy = false;
        }

        //页面设置
        private void Setup_Click(object sender, RoutedEventArgs e)
        {
            PageSetUp pageSetUp = new PageSetUp();
            pageSetUp.Closed += new EventHandler(pageSetUp_Closed);
            pageSetUp.PageMargin = Report.Margin;
            pageSetUp.PageSize = Report.DefaultPageSize;
            // Looks for a known paper size matching the current size in either orientation, so an
            // A4 landscape page still finds A4; with no match it falls back to A4.
            pageSetUp.PrintPageSize = PageSizes.GetPageSizes().FirstOrDefault(p => p.Size == pageSetUp.PageSize || p.Size == new Size(pageSetUp.PageSize.Height, pageSetUp.PageSize.Width)) ?? PageSizes.Page_A4;
            // A square page counts as portrait.
            pageSetUp.IsVertical = pageSetUp.PageSize.Width <= pageSetUp.PageSize.Height;
            pageSetUp.PageFontSize = Report.FontSize;
            // Cleared so that only edits made in the dialog trigger the redraw on close.
            pageSetUp.PropertyChanged = false;
            pageSetUp.Show();
        }

        //页面设置Close
        private void pageSetUp_Closed(object sender, EventArgs e)
        {
            PageSetUp pageSetUp = sender as PageSetUp;
            // Unhooked so the dialog instance is no longer tied to this preview.
            pageSetUp.Closed -= pageSetUp_Closed;
            if (pageSetUp.DialogResult == true)
            {
                if (pageSetUp.PropertyChanged)
                {
                    // The system printer defaults are written only with elevated permissions; the
                    // margin, size and font below are applied either way.
                    if (Application.Current.HasElevatedPermissions)
                    {
                        PrinterApi printer = new PrinterApi();
                        printer.SetDefaultPrinterSettings(new PrinterSettings
                        {
                            Orientation = pageSetUp.IsVertical ? PrintOrientation.Portrait : 
                                PrintOrientation.Landscape,
                            PaperSize = PageSizes.ToPaperSize(pageSetUp.PrintPageSize)
                        });
                    }
                    Report.Margin = pageSetUp.PageMargin;
                    Report.DefaultPageSize = pageSetUp.PageSize;
                    Report.FontSize = pageSetUp.PageFontSize;
                    // Pages are rebuilt with the new settings before the resized pages replace the
                    // preview content.
                    Report.InitElements();//重绘页面

                    this.layout.Content = Report.GetResizedPages();
                }
            }
        }

        //尾页
        private void btnLast_Click(object sender, RoutedEventArgs e)
        {
            this.focusTxt = true;
            this.Report.CurrentPageIndex = this.Report.TotalPageCount;
        }

        //首页
        private void btnFirst_Click(object sender, RoutedEventArgs e)
        {
            this.focusTxt = true;
            this.Report.CurrentPageIndex = 1;
        }

        //页面缩放
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Guards against the event running before the slider field is set.
            if (this.slider != null)
            {
                // The slider value is a percentage; 150 scales both axes by 1.5.
                this.scaleTransform.ScaleX = this.slider.Value / 100;
                this.scaleTransform.ScaleY = this.scaleTransform.ScaleX;
                this.layout.ApplyLayoutTransform();
            }
        }

        private void ResizePreview()
        {
            this.PreviewScroller.Width = System.Windows.Application.Current.Host.Content.ActualWidth - 20.0 * 2;
            // Height keeps 80 pixels for the margins and the dialog's other controls, width 40.
            this.PreviewScroller.Height = System.Windows.Application.Current.Host.Content.ActualHeight - 20.0 * 4;
        }
    }
}
