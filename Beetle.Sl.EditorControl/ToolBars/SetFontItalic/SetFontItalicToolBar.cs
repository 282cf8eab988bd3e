/*
 * Drives the italic toolbar button. A click flips the pressed state and asks the editor to run the
 * shared SetFontStyle command with the font style property and Italic or Normal. UpdateVisual
 * later syncs the pressed state back from the selection, or disables the button while the box is
 * read-only.
 */
using System;
using Beetle.Sl.EditorControl.Core;
using System.Windows.Documents;
using System.Windows;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontItalic
{
    [ToolBarItem]
    public class SetFontItalicToolBar : ToolBarItem
    {
        /// <summary>
        /// This text is the same as the other style buttons' command text, so the Name property,
        /// not this constant, is what tells this button apart.
        /// </summary>
        public const string COMMANDTEXT = "SetFontStyle";

        public override string Name
        {
            get { return "SetFontItalic"; }
        }

        public SetFontItalicToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/SetFontItalic/Italic.png", UriKind.Relative);
        }

        /// <summary>
        /// The state is toggled first so the style sent matches the button's new state.
        /// </summary>
        public override void OnCommand(object arg)
        {
            this.IsSelected = !this.IsSelected;
            // The argument is a two-element array holding the dependency property and then the
            // value, and Normal is sent when the button is released.
            this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontStyleProperty, this.IsSelected ? FontStyles.Italic : FontStyles.Normal});
        }

        public override void UpdateVisual()
        {
            // The read-only state wins over the selection: the button is released and disabled
            // before any property is read.
            if (this.Editor.RichTextBoxInst.IsReadOnly)
            {
                this.IsSelected = false;
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
                // When the selection mixes styles the returned value is not a FontStyle, so the
                // button shows unpressed.
                if (this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.FontStyleProperty) is System.Windows.FontStyle && (FontStyle)this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.FontStyleProperty) == FontStyles.Italic)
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
