/*
 * Drop-down toolbar item for font sizes, built like the font-family item: a small white face shows
 * the last size picked, and a cached popup holds a size panel. Choosing a size closes the popup,
 * writes the number on the face, remembers it, and applies it through SetFontStyle with
 * Inline.FontSizeProperty. The face and the popup are each created on first access.
 */
using System;
using Beetle.Sl.EditorControl.Core;
using System.Windows.Controls;
using System.Windows.Documents;
using Beetle.Sl.EditorControl.Controls;
using System.Windows;
using System.Windows.Media;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontSize
{
    [ToolBarItem]
    public class SetFontSizeToolBar : ToolBarItem
    {
        public const string COMMANDTEXT = "SetFontStyle";

        /// <summary>
        /// The TextBlock is created in Content, and the selection handler writes to it, so Content
        /// has to be read before a size is picked.
        /// </summary>
        TextBlock txtFontSize = null;
        /// <summary>
        /// Zero means no size has been picked yet, and OnCommand acts only on positive values.
        /// </summary>
        private double fontSizeTemp = 0d;

        private UIElement _content;
        private UIElement _popupContent;

        public override string Name
        {
            get { return "SetFontSize"; }
        }

        public override ToolBarItemVisualTypeEnum ToolBarItemVisualType
        {
            get
            {
                return ToolBarItemVisualTypeEnum.DropDownButton;
            }
        }

        public override UIElement Content
        {
            get
            {
                if (_content == null)
                {
                    Border border = new Border();
                    border.Margin = new Thickness(1);
                    border.Background = new SolidColorBrush(Colors.White);

                    this.txtFontSize = new TextBlock();
                    this.txtFontSize.Width = 40;
                    this.txtFontSize.VerticalAlignment = VerticalAlignment.Center;
                    this.txtFontSize.Margin = new Thickness(8, 0, 0, 0);

                    border.Child = this.txtFontSize;
                    _content = border;

                }
                return _content;
            }
        }

        public override UIElement PopupContent
        {
            get
            {
                if (_popupContent == null)
                {
                    FontSizeSelectPanel fontSizeSelectPanel = new FontSizeSelectPanel();
                    fontSizeSelectPanel.SelectedValue += fontSizeSelectPanel_OnSelectedValue;

                    Border border = new Border();
                    // As with the font-family list, the popup is capped at 200 high and kept at
                    // least 140 wide.
                    border.MaxHeight = 200d;
                    border.MinWidth = 140d;
                    border.Child = fontSizeSelectPanel;
                    _popupContent = border;
                }
                return _popupContent;
            }
        }

        void fontSizeSelectPanel_OnSelectedValue(object sender, EventArgs e)
        {
            this.IsOpenPopup = false;
            this.IsSelected = false;

            FontSizeSelectPanel panel = sender as FontSizeSelectPanel;
            // The same value goes to the face as text and to the editor as a number. For example,
            // 14 shows "14" and sets size 14.
            this.txtFontSize.Text = panel.Value.ToString();
            this.fontSizeTemp = panel.Value;

            this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontSizeProperty, panel.Value });
        }

        /// <summary>
        /// A click reapplies the remembered size without opening the popup; before a size is
        /// picked it does nothing.
        /// </summary>
        public override void OnCommand(object arg)
        {
            if (this.fontSizeTemp > 0)
            {
                this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontSizeProperty, this.fontSizeTemp });
            }
        }

        public override void UpdateVisual()
        {
            // Read-only clears the selected look and disables the item, but the size shown on the
            // face is kept.
            if (this.Editor.RichTextBoxInst.IsReadOnly)
            {
                this.IsSelected = false;
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
            }
        }
    }

   
}
