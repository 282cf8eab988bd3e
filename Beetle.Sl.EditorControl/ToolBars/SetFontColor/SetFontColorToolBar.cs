/*
 * Drop-down toolbar button that opens a color panel and applies the chosen color as the foreground
 * of the selected text. A click toggles both the selected state and the popup. The panel's
 * SelectedValue event turns the chosen value into a SolidColorBrush, sends it with the
 * SetFontStyle command, and closes the popup again.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Beetle.Sl.EditorControl.Controls;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontColor
{
    [ToolBarItem]
    public class SetFontColorToolBar : ToolBarItem
    {
        public const string COMMANDTEXT = "SetFontStyle";

        private UIElement _popupContent;

        public override string Name
        {
            get { return "SetFontColor"; }
        }

        public SetFontColorToolBar()
        {
            this.ImageButtonUri = new Uri("/Beetle.Sl.EditorControl;component/ToolBars/SetFontColor/FontColor.png", UriKind.Relative);
        }

        public override ToolBarItemVisualTypeEnum ToolBarItemVisualType
        {
            get
            {
                return ToolBarItemVisualTypeEnum.DropDownButton;
            }
        }

        public override UIElement PopupContent
        {
            get
            {
                // The panel is built on first access and cached, so the handler is attached only
                // once however often the popup opens.
                if (_popupContent == null)
                {
                    ColorSelectPanel colorSelectPanel = new ColorSelectPanel();
                    colorSelectPanel.SelectedValue += colorSelectPanel_OnValueChanged;
                    _popupContent = colorSelectPanel;
                }
                return _popupContent;
            }
        }

        public override void OnCommand(object arg)
        {
            this.IsSelected = !this.IsSelected;
            this.IsOpenPopup = !this.IsOpenPopup;
        }

        void colorSelectPanel_OnValueChanged(object sender, EventArgs e)
        {
            ColorSelectPanel panel = sender as ColorSelectPanel;
            // After the leading '#' is removed, the text is read as eight hex digits giving alpha,
            // red, green and blue in that order. For example, #FF0000FF gives opaque blue.
            string s = panel.Value.ToString().TrimStart('#');

            SolidColorBrush scb = new SolidColorBrush(Color.FromArgb(
                byte.Parse(s.Substring(0, 2), NumberStyles.HexNumber),
                byte.Parse(s.Substring(2, 2), NumberStyles.HexNumber),
                byte.Parse(s.Substring(4, 2), NumberStyles.HexNumber),
                byte.Parse(s.Substring(6, 2), NumberStyles.HexNumber)));

            this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.ForegroundProperty, scb });
            this.IsSelected = false;
            this.IsOpenPopup = false;
        }
        public override void UpdateVisual()
        {
            this.IsEnabled = !this.Editor.RichTextBoxInst.IsReadOnly;
        }
    }
}
