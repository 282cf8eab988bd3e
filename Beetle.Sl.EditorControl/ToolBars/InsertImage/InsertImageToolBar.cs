/*
 * Toolbar button that forwards its click, with its argument, to the editor as the InsertImage
 * command. UpdateVisual enables it only while the editor's rich text box is not read-only.
 */
using System;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars.InsertImage
{
    [ToolBarItem]
    public class InsertImageToolBar : ToolBarItem
    {
        /// <summary>
        /// The same string serves as the item's Name and as the command sent to the editor.
        /// </summary>
        private const string COMMANDTEXT = "InsertImage";

        public override string Name
        {
            get { return COMMANDTEXT; }
        }
      
        public InsertImageToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/InsertImage/picture.png", UriKind.Relative);
        }

        public override void OnCommand(object arg)
        {
            this.Editor.ExecuteCommand(COMMANDTEXT, arg);
        }

        public override void UpdateVisual()
        {
            this.IsEnabled = !this.Editor.RichTextBoxInst.IsReadOnly;
        }
    }
}
