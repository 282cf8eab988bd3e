/*
 * Extends ColorInfo with an array of sub colors, which is stored as given without change
 * notification.
 */
namespace Beetle.Sl.EditorControl.Controls
{
    public class ThemeColorInfo : ColorInfo
    {
        private ColorInfo[] _subColors;

        public ColorInfo[] SubColors
        {
            get { return _subColors; }
            set { _subColors = value; }
        }
    }
}
