/*
 * Toggle button for bold text. A click flips the selected state and sends the shared SetFontStyle
 * command to set FontWeight to Bold or Normal to match. UpdateVisual re-derives the selected state
 * from the current selection, so the button follows the caret.
 */
using System;
using Beetle.Sl.EditorControl.Core;
using System.Windows.Documents;
using System.Windows;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontBold
{
    [ToolBarItem]
    public class SetFontBoldToolBar : ToolBarItem
    {
        /// <summary>
        /// The font-style buttons share this command string, and they are told apart by Name.
        /// </summary>
        public const string COMMANDTEXT = "SetFontStyle";


        public override string Name
        {
            get { return "SetFontBold"; }
        }
     
        public SetFontBoldToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/SetFontBold/Bold.png", UriKind.Relative);
        }

        public override void OnCommand(object arg)
        {
            this.IsSelected = !this.IsSelected;
            // The argument is a pair made of the dependency property to set and its new value.
            this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontWeightProperty, this.IsSelected ? FontWeights.Bold : FontWeights.Normal });
        }

        public override void UpdateVisual()
        {
            if (this.Editor.RichTextBoxInst.IsReadOnly)
            {
                this.IsSelected = false;
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
                // The is check guards the cast, so a value that is not a FontWeight counts as not
                // bold.
                if (this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.FontWeightProperty) is System.Windows.FontWeight && (FontWeight)this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Inline.FontWeightProperty) == FontWeights.Bold)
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
