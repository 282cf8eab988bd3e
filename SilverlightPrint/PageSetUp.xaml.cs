/*
 * A child dialog where the user picks paper size, orientation, font size and margins, with itself
 * as the binding source. Its PropertyChanged member is a plain bool, not an event: the IsVertical,
 * PageSize and PageFontSize setters and margin edits set it to true, and nothing here sets it
 * back. OK converts the chosen PrintPageSize into PageSize, swapping width and height to match the
 * orientation, then closes with DialogResult true. Cancel closes with false. Margins have no field
 * and live only in four numeric up-down controls.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace SilverlightPrint
{
    public partial class PageSetUp : ChildWindow
    {
        #region ----- Fields --------

        /// <summary>
        /// Backing field for PageSize. OKButton_Click fills it from PrintPageSize and the
        /// orientation.
        /// </summary>
        private Size pageSize;

        #endregion Fields

        #region ----- Constructors --------

        public PageSetUp()
        {
            // Assigned to the field rather than IsVertical, so the default portrait setting does
            // not raise the change flag.
            this.isVertical = true;

            InitializeComponent();

            if (!Application.Current.HasElevatedPermissions)
            {
                this.tbNotice.Visibility = System.Windows.Visibility.Visible;
            }

            // PrintPageSize is an auto property, so preselecting A4 does not set the change flag.
            this.PageSizeList = PageSizes.GetPageSizes();
            this.PrintPageSize = PageSizes.Page_A4;

            this.FontSizeList = new List<double>();
            // Yields 8 through 71, which is 64 entries; 72 is excluded by the less-than test.
            for (int num = 8; num < 72; num++)
            {
                this.FontSizeList.Add(num);
            }
            // Index 3 is 11. Because this goes through the PageFontSize setter, the change flag is
            // already true once construction ends.
            this.PageFontSize = this.FontSizeList[3];

            this.DataContext = this;
        }

        #endregion

        #region ----- Properties --------
        public List<PrintPageSize> PageSizeList { get; set; }

        public List<double> FontSizeList { get; set; }

        /// <summary>
        /// A plain bool that the setters below and margin edits set to true.
        /// </summary>
        public bool PropertyChanged { get; set; }

        /// <summary>
        /// Reads and writes the up-down controls directly each time, so the order is left, top,
        /// right, bottom as Thickness expects.
        /// </summary>
        public Thickness PageMargin
        {
            get
            {
                return new Thickness(
                    this.NudLeft.Value,
                    this.NudTop.Value,
                    this.NudRight.Value,
                    this.NudBottom.Value);
            }

            set
            {
                this.NudLeft.Value = value.Left;
                this.NudTop.Value = value.Top;
                this.NudRight.Value = value.Right;
                this.NudBottom.Value = value.Bottom;
            }
        }

        private bool isVertical;
        /// <summary>
        /// Gets or sets a value indicating whether is vertical.
        /// </summary>
        /// <value><c>true</c> if is vertical; otherwise, <c>false</c>.</value>
        public bool IsVertical
        {
            get
            {
                return this.isVertical;
            }

            set
            {
                // Only a real change sets the flag; assigning the current value leaves it
                // untouched.
                if (this.isVertical != value)
                {
                    this.isVertical = value;
                    this.PropertyChanged = true;
                }
            }
        }

        /// <summary>
        /// Negated view of IsVertical; setting it goes through IsVertical, so the same change check
        /// applies.
        /// </summary>
        public bool IsNotVertical
        {
            get
            {
                return !this.IsVertical;
            }

            set
            {
                this.IsVertical = !value;
            }
        }

        public Size PageSize
        {
            get
            {
                return this.pageSize;
            }

            // Unlike IsVertical, any assignment sets the flag, even the same size.
            set
            {
                this.pageSize = value;
                this.PropertyChanged = true;
            }
        }

        public PrintPageSize PrintPageSize { get; set; }

        private double pageFontSize;
        public double PageFontSize
        {
            get
            {
                return this.pageFontSize;
            }

            set
            {
                this.pageFontSize = value;
                this.PropertyChanged = true;
            }
        }

        #endregion Properties

        #region ----- Events --------

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Starts from the entry's stored size, then corrects the orientation. Example: A4 is
            // 768x1095; with IsVertical false, width is less than height, so it becomes 1095x768.
            // Both assignments set the change flag.
            this.PageSize = this.PrintPageSize.Size;

            // 横縦が逆だったら横縦を逆転
            if ((this.IsVertical && this.PageSize.Width > this.PageSize.Height) ||
                (!this.IsVertical && this.PageSize.Width < this.PageSize.Height))
            {
                var size = this.PageSize;
                this.PageSize = new Size(size.Height, size.Width);
            }

            // Setting DialogResult closes the ChildWindow.
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void NumericUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ValueChanged can fire while InitializeComponent is still wiring the controls and
            // NudLeft is null. Only changes after that set the flag.
            if (this.NudLeft != null)
            {
                this.PropertyChanged = true;
            }
        }

        #endregion Events        
    }
}
