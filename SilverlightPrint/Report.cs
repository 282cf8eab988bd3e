using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Printing;

namespace SilverlightPrint
{
    /// <summary>
    /// A table of ItemsSource, one column per public property of the items, cut into pages of
    /// DefaultPageSize with Margin and FontSize (PageSetUp changes all three). Placed in a page's
    /// XAML only to be set up, so it stays collapsed there; Preview opens PrintPreview over it.
    /// </summary>
    public class Report : Control, INotifyPropertyChanged
    {
        private const double FooterHeight = 24;

        private List<Column> columns = new List<Column>();
        private List<string[]> rows = new List<string[]>();
        private int currentPageIndex;
        private int totalPageCount;
        private bool busy;

        public Report()
        {
            this.Visibility = Visibility.Collapsed;
            this.DefaultPageSize = PageSizes.A4;
            this.AutoResizePreview = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable ItemsSource { get; set; }

        public Size DefaultPageSize { get; set; }

        /// <summary>
        /// When true the open preview follows the size of the host.
        /// </summary>
        public bool AutoResizePreview { get; set; }

        /// <summary>
        /// 1-based page shown in the preview's page box (bound two-way).
        /// </summary>
        public int CurrentPageIndex
        {
            get { return this.currentPageIndex; }
            set
            {
                this.currentPageIndex = value;
                this.RaisePropertyChanged("CurrentPageIndex");
            }
        }

        public int TotalPageCount
        {
            get { return this.totalPageCount; }
            set
            {
                this.totalPageCount = value;
                this.RaisePropertyChanged("TotalPageCount");
            }
        }

        public bool Busy
        {
            get { return this.busy; }
            set
            {
                this.busy = value;
                this.RaisePropertyChanged("Busy");
            }
        }

        public void Preview()
        {
            this.InitElements();
            PrintPreview preview = new PrintPreview();
            preview.Report = this;
            preview.DataContext = this;
            preview.layout.Content = this.GetResizedPages();
            preview.Show();
        }

        /// <summary>
        /// Reads the columns and the cell texts from ItemsSource; the column set is taken from the
        /// first item's type. A null source gives a report with no rows.
        /// </summary>
        public void InitElements()
        {
            this.columns.Clear();
            this.rows.Clear();
            List<object> items = this.ItemsSource == null ? new List<object>() : this.ItemsSource.Cast<object>().ToList();
            if (items.Count == 0)
            {
                return;
            }

            PropertyInfo[] properties = items[0].GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
            foreach (PropertyInfo property in properties)
            {
                this.columns.Add(new Column() { Header = property.Name });
            }
            foreach (object item in items)
            {
                this.rows.Add(properties.Select(p => Convert.ToString(p.GetValue(item, null))).ToArray());
            }
        }

        /// <summary>
        /// The pages at DefaultPageSize, one under another, for the preview; shows the first page.
        /// </summary>
        public StackPanel GetResizedPages()
        {
            StackPanel panel = new StackPanel();
            foreach (FrameworkElement page in this.BuildPages(this.DefaultPageSize))
            {
                panel.Children.Add(page);
            }
            this.TotalPageCount = panel.Children.Count;
            this.CurrentPageIndex = 1;
            return panel;
        }

        /// <summary>
        /// Prints in vector mode, the pages cut to the printer's printable area. Without
        /// useDefaultPrinter the print dialog is shown.
        /// </summary>
        public void PrintForceVector(bool useDefaultPrinter)
        {
            List<FrameworkElement> pages = null;
            int index = 0;
            PrintDocument document = new PrintDocument();
            document.PrintPage += (sender, e) =>
            {
                if (pages == null)
                {
                    pages = this.BuildPages(e.PrintableArea);
                }
                e.PageVisual = pages[index];
                index++;
                e.HasMorePages = index < pages.Count;
            };
            document.Print("Report", new PrinterFallbackSettings() { ForceVector = true }, useDefaultPrinter);
        }

        /// <summary>
        /// Each page repeats the header row and ends with a "page / pages" footer; there is always
        /// at least one page.
        /// </summary>
        private List<FrameworkElement> BuildPages(Size pageSize)
        {
            double rowHeight = Math.Ceiling(this.FontSize * 1.5) + 4;
            double bodyHeight = pageSize.Height - this.Margin.Top - this.Margin.Bottom - FooterHeight;
            int rowsPerPage = Math.Max(1, (int)(bodyHeight / rowHeight) - 1);
            int pageCount = Math.Max(1, (this.rows.Count + rowsPerPage - 1) / rowsPerPage);
            string[] header = this.columns.Select(c => c.Header).ToArray();

            List<FrameworkElement> pages = new List<FrameworkElement>();
            for (int i = 0; i < pageCount; i++)
            {
                StackPanel body = new StackPanel();
                body.Children.Add(this.CreateRow(header, rowHeight, FontWeights.Bold));
                foreach (string[] row in this.rows.Skip(i * rowsPerPage).Take(rowsPerPage))
                {
                    body.Children.Add(this.CreateRow(row, rowHeight, FontWeights.Normal));
                }

                FooterModel footer = new FooterModel() { CurrentPageNumber = i + 1, TotalPageCount = pageCount };
                TextBlock footerText = new TextBlock()
                {
                    Text = string.Format("{0} / {1}", footer.CurrentPageNumber, footer.TotalPageCount),
                    FontSize = this.FontSize,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Bottom
                };

                Grid content = new Grid() { Margin = this.Margin };
                content.Children.Add(body);
                content.Children.Add(footerText);
                pages.Add(new Border()
                {
                    Width = pageSize.Width,
                    Height = pageSize.Height,
                    Background = new SolidColorBrush(Colors.White),
                    BorderBrush = new SolidColorBrush(Colors.Gray),
                    BorderThickness = new Thickness(1),
                    Child = content
                });
            }
            return pages;
        }

        private FrameworkElement CreateRow(string[] cells, double height, FontWeight weight)
        {
            Grid row = new Grid() { Height = height };
            for (int i = 0; i < cells.Length; i++)
            {
                row.ColumnDefinitions.Add(new ColumnDefinition());
                Border cell = new Border()
                {
                    BorderBrush = new SolidColorBrush(Colors.Black),
                    BorderThickness = new Thickness(0.5),
                    Child = new TextBlock()
                    {
                        Text = cells[i],
                        FontSize = this.FontSize,
                        FontWeight = weight,
                        Margin = new Thickness(2, 0, 2, 0),
                        VerticalAlignment = VerticalAlignment.Center
                    }
                };
                Grid.SetColumn(cell, i);
                row.Children.Add(cell);
            }
            return row;
        }

        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
