/*
 * Toolbar button that sends the OpenLocalFile command with its click argument to the editor. It is
 * disabled whenever the rich text box is read-only.
 */
using System;
using System.Windows;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars.OpenLocalFile
{
    [ToolBarItem]
    public class OpenLocalFileToolBar : ToolBarItem
    {
        /// <summary>
        /// This string is used both as the item's Name and as the command text.
        /// </summary>
        private const string COMMANDTEXT = "OpenLocalFile";

        public override string Name
        {
            get { return COMMANDTEXT; }
        }

        public OpenLocalFileToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/OpenLocalFile/folder.png", UriKind.Relative);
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
