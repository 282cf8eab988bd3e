/*
 * Base class for the alignment buttons. Each subclass supplies one TextAlignment, which chooses
 * the button's icon path and is the value sent with SetFontStyle as Block.TextAlignmentProperty.
 * UpdateVisual marks the button selected when the selection's alignment equals its own.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars
{
    public abstract class TextAlignmentToolBar :ToolBarItem
    {
        protected string CommandText { get { return "SetFontStyle"; } }

        public  abstract TextAlignment TextAlignment { get; }
        public TextAlignmentToolBar()
        {
            // The base constructor reads the abstract property, so an override must not rely on
            // the subclass constructor having already run. For Left, the path ends in
            // TextAlignmentLeft/Left.png.
            this.ImageButtonUri = new Uri(string.Format("/Beetle.Sl.EditorControl;component/ToolBars/TextAlignment{0}/{0}.png",this.TextAlignment.ToString()), UriKind.Relative);
        }

        public override void OnCommand(object arg)
        {
            if (this.IsEnabled)
            {
                this.Editor.ExecuteCommand(CommandText, new object[] { Block.TextAlignmentProperty, this.TextAlignment });
            }
        }


        public override void UpdateVisual()
        {
           
            this.IsEnabled = !this.Editor.RichTextBoxInst.IsReadOnly;
            if (this.IsEnabled)
            {
                object objalign = this.Editor.RichTextBoxInst.Selection.GetPropertyValue(Block.TextAlignmentProperty);
                // A value that is not a TextAlignment leaves IsSelected as it was instead of
                // clearing it.
                if (objalign != null && objalign is TextAlignment)
                {
                    this.IsSelected = ((TextAlignment)objalign) == this.TextAlignment;
                }
            }
            else
            {
                this.IsSelected = false;
            }
        }


    }
}
