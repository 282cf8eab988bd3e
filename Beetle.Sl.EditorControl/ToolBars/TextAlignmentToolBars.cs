/*
 * Declares three toolbar items that differ only in the Name and TextAlignment they return. Their
 * TextAlignmentToolBar base supplies the behaviour, and the [ToolBarItem] attribute on each class
 * is what makes the Editor constructor create a button for it.
 */
using System.Windows;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars
{
    [ToolBarItem]
    public class TextAlignmentLeftToolBar : TextAlignmentToolBar
    {
        public override string Name { get { return "TextAlignmentLeft"; } }

        public override TextAlignment TextAlignment { get { return System.Windows.TextAlignment.Left; } }
    }

    [ToolBarItem]
    public class TextAlignmentCenterToolBar : TextAlignmentToolBar
    {
        public override string Name { get { return "TextAlignmentCenter"; } }

        public override TextAlignment TextAlignment { get { return System.Windows.TextAlignment.Center; } }
    }

    [ToolBarItem]
    public class TextAlignmentRightToolBar : TextAlignmentToolBar
    {
        public override string Name { get { return "TextAlignmentRight"; } }

        public override TextAlignment TextAlignment { get { return System.Windows.TextAlignment.Right; } }
    }
}
