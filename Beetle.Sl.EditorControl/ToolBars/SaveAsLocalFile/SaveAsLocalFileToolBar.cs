/*
 * Toolbar button that passes its click argument to the editor as the SaveAsLocalFile command. It
 * is enabled only while the rich text box is not read-only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars.SaveAsLocalFile
{
    [ToolBarItem]
    public class SaveAsLocalFileToolBar : ToolBarItem
    {
        /// <summary>
        /// This string is used both as the item's Name and as the command text.
        /// </summary>
        private const string COMMANDTEXT = "SaveAsLocalFile";
      
        public override string Name
        {
            get { return COMMANDTEXT; }
        }
        public SaveAsLocalFileToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/SaveAsLocalFile/Save.png",UriKind.Relative);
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
