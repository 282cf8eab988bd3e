/*
 * Toolbar button that sends the EditorStatus command to the editor and mirrors the rich text box's
 * read-only state. Each UpdateVisual call picks both the icon and the selected state from
 * IsReadOnly, so the button shows as selected exactly while the box is read-only.
 */
using System;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars.ReadOnly
{
    [ToolBarItem]
    public class EditorStatusToolBar : ToolBarItem
    {
        private const string COMMANDTEXT = "EditorStatus";

        /// <summary>
        /// designerIconUri holds the Designer icon shown while the box is editable. editIconUri
        /// holds the Edit icon shown while it is read-only.
        /// </summary>
        private Uri designerIconUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/EditorStatus/Designer.png", UriKind.Relative);
        private Uri editIconUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/EditorStatus/Edit.png", UriKind.Relative);

        public EditorStatusToolBar()
        {
            // The Designer icon matches the editable state that is assumed until the first
            // UpdateVisual call.
            this.ImageButtonUri = this.designerIconUri;
        }

        public override string Name
        {
            get { return COMMANDTEXT; }
        }

        public override void OnCommand(object arg)
        {
            this.Editor.ExecuteCommand(COMMANDTEXT, arg);
        }
        public override void UpdateVisual()
        {
            if (Editor.RichTextBoxInst.IsReadOnly)
            {
                this.ImageButtonUri = editIconUri;
                this.IsSelected = true;
            }
            else
            {
                this.ImageButtonUri = this.designerIconUri;
                this.IsSelected = false;
            }
        }
    }
}
