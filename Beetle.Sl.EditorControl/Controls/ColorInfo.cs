using System.Windows.Media;

namespace Beetle.Sl.EditorControl.Controls
{
    /// <summary>
    /// One colour cell of the ColorSelectPanel.
    /// </summary>
    public class ColorInfo
    {
        public Color Color { get; set; }
    }
}
