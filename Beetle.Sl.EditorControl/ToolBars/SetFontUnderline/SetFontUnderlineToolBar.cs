/*
 * Drives the underline toolbar button. A click flips the pressed state and sends the shared
 * SetFontStyle command with the text decorations property and either the underline collection or
 * null. UpdateVisual reads the selection's decorations back to set the pressed state, or releases
 * and disables the button in a read-only box.
 */
using System;
using Beetle.Sl.EditorControl.Core;
using System.Windows.Documents;
using System.Windows;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontUnderline
{
    [ToolBarItem]
    public class SetFontUnderlineToolBar : ToolBarItem
    {
        /// <summary>
        /// This command text is shared with the other style buttons, and within this class only the
        /// property in the argument array differs between them.
        /// </summary>
        public const string COMMANDTEXT = "SetFontStyle";

        public override string Name
        {
            get { return "SetFontUnderline"; }
        }

        public SetFontUnderlineToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/SetFontUnderline/Underline.png", UriKind.Relative);
        }

        /// <summary>
        /// Toggled first. A null value clears the decorations, which removes the underline.
        /// </summary>
        public override void OnCommand(object arg)
        {
            this.IsSelected = !this.IsSelected;
            // The conditional needs no cast because null converts to TextDecorationCollection,
            // which is the type of the other branch.
            this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.TextDecorationsProperty, this.IsSelected ? TextDecorations.Underline : null });
        }

        public override void UpdateVisual()
        {
            // The read-only state is checked before the selection, so a locked box always shows
            // this button released and disabled.
            if (this.Editor.RichTextBoxInst.IsReadOnly)
            {
                this.IsSelected = false;
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
                // Compared by reference with TextDecorations.Underline. Any other decoration, or a
                // mixed selection, leaves the button unpressed.
                if (this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.TextDecorationsProperty) is System.Windows.TextDecorationCollection && (TextDecorationCollection)this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.TextDecorationsProperty) == TextDecorations.Underline)
                {
                    this.IsSelected = true;
                }
                else
                {
                    this.IsSelected = false;
                }
            }
        }
    }
}
