/*
 * Builds a palette when constructed: each ThemeColors entry becomes an opaque Color, Mix derives
 * five shades of it, and one ThemeColorInfo per entry is bound to themeColorList. Every cell's
 * click reaches Color_Click, which takes the ColorInfo from the clicked element's DataContext,
 * stores it in Value and only then raises SelectedValue, so handlers read the new colour. Until
 * the first click Value keeps the default Color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Beetle.Sl.EditorControl.Controls
{
    /// <summary>
    /// Ten theme colours, each over five lighter and darker shades. Clicking one sets Value and
    /// raises SelectedValue.
    /// </summary>
    public partial class ColorSelectPanel : UserControl
    {
        /// <summary>
        /// Packed as 0xAARRGGBB; the top byte is never read, because the constructor forces alpha
        /// to 255.
        /// </summary>
        private static readonly uint[] ThemeColors = { 0xFFFFFFFF, 0xFF000000, 0xFFEEECE1, 0xFF1F497D, 0xFF4F81BD, 0xFFC0504D, 0xFF9BBB59, 0xFF8064A2, 0xFF4BACC6, 0xFFF79646 };

        public ColorSelectPanel()
        {
            InitializeComponent();

            List<ThemeColorInfo> themes = new List<ThemeColorInfo>();
            foreach (uint argb in ThemeColors)
            {
                // Shifting and then casting to byte keeps the low eight bits, so >> 16 yields the
                // red byte, >> 8 the green one and the plain cast the blue one.
                Color color = Color.FromArgb(255, (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
                themes.Add(new ThemeColorInfo()
                {
                    Color = color,
                    // 80%, 60% and 40% towards white, then 25% and 50% towards black.
                    SubColors = new[] { Mix(color, Colors.White, 0.8), Mix(color, Colors.White, 0.6), Mix(color, Colors.White, 0.4), Mix(color, Colors.Black, 0.25), Mix(color, Colors.Black, 0.5) }
                        .Select(c => new ColorInfo() { Color = c }).ToArray()
                });
            }
            themeColorList.ItemsSource = themes;
        }

        public event EventHandler SelectedValue;

        public Color Value { get; private set; }

        /// <summary>
        /// Moves each channel the fraction amount of the way from from to to and truncates to a
        /// byte; alpha is always 255. With R = 100, towards white at 0.8 gives 100 + 155 × 0.8 =
        /// 224, and towards black at 0.25 gives 100 − 25 = 75. An amount between 0 and 1 keeps
        /// every channel within 0..255.
        /// </summary>
        private static Color Mix(Color from, Color to, double amount)
        {
            return Color.FromArgb(255,
                (byte)(from.R + (to.R - from.R) * amount),
                (byte)(from.G + (to.G - from.G) * amount),
                (byte)(from.B + (to.B - from.B) * amount));
        }

        private void Color_Click(object sender, RoutedEventArgs e)
        {
            // The cells share this handler. A click whose sender carries something other than a
            // ColorInfo changes nothing and raises no event.
            ColorInfo info = ((FrameworkElement)sender).DataContext as ColorInfo;
            if (info != null)
            {
                Value = info.Color;
                if (SelectedValue != null)
                {
                    SelectedValue(this, EventArgs.Empty);
                }
            }
        }
    }
}
