/*
 * Fills sizeList once from Sizes, wrapping each point size in a SizeInfo, and turns a selection
 * into Value followed by SelectedValue.
 */
using System;
using System.Linq;
using System.Windows.Controls;

namespace Beetle.Sl.EditorControl.Controls
{
    /// <summary>
    /// Lists the usual font sizes; choosing one sets Value and raises SelectedValue.
    /// </summary>
    public partial class FontSizeSelectPanel : UserControl
    {
        /// <summary>
        /// Sixteen sizes, in ascending order as the list shows them.
        /// </summary>
        private static readonly int[] Sizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        public FontSizeSelectPanel()
        {
            InitializeComponent();
            sizeList.ItemsSource = Sizes.Select(s => new SizeInfo() { Size = s }).ToList();
        }

        public event EventHandler SelectedValue;

        public double Value { get; private set; }

        private void sizeList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SizeInfo info = sizeList.SelectedItem as SizeInfo;
            // A cleared selection is ignored, so Value keeps the last size picked. Before any pick
            // it is 0 and no event has been raised.
            if (info != null)
            {
                Value = info.Size;
                if (SelectedValue != null)
                {
                    SelectedValue(this, EventArgs.Empty);
                }
            }
        }
    }
}
