/*
 * Drop-down toolbar item for choosing a font family. Its face shows the chosen font's description
 * in a small white box, and its popup lists the editor's font families. Picking an entry closes
 * the popup, remembers the font's Name, shows the Description drawn in that font, and applies the
 * font to the selection with SetFontStyle. A later click on the button reapplies the remembered
 * font without reopening the list. The face and the popup are each built on first access and then
 * cached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Documents;
using Beetle.Sl.EditorControl.Core;
using Beetle.Sl.EditorControl.Controls;

namespace Beetle.Sl.EditorControl.ToolBars.SetFontFamily
{
    [ToolBarItem]
    public class SetFontFamilyToolBar : ToolBarItem
    {
        public const string COMMANDTEXT = "SetFontStyle";
        /// <summary>
        /// The TextBlock is created inside Content, and the selection handler writes to it, so
        /// Content must be read before a font is picked.
        /// </summary>
        TextBlock txtFontFamily = null;
        /// <summary>
        /// Holds the Name of the last font picked. It stays empty until a pick, or after a null
        /// pick, and while empty OnCommand does nothing.
        /// </summary>
        private string fontNameTemp = string.Empty;
       
        private UIElement _content;
        private UIElement _popupContent;

        public override string Name
        {
            get { return "SetFontFamily"; }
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
                     
                    this.txtFontFamily = new TextBlock();
                    this.txtFontFamily.Width = 60;
                    this.txtFontFamily.VerticalAlignment = VerticalAlignment.Center;
                    this.txtFontFamily.FontSize = 12;
                    this.txtFontFamily.Margin = new Thickness(8, 0, 0, 0);
                    
                    border.Child = this.txtFontFamily;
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
                    FontFamilySelectPanel fontFamilySelectPanel = new FontFamilySelectPanel();

                    // Null entries are dropped. A null list leaves the panel's own FontFamilyNames
                    // untouched.
                    if (this.Editor.FontFamilyNames != null)
                    {
                        ObservableCollection<FontFamilyInfo> tempFontList = new ObservableCollection<FontFamilyInfo>();
                        foreach (FontFamilyInfo familyTemp in this.Editor.FontFamilyNames)
                        {
                            if (familyTemp != null)
                            {
                                tempFontList.Add(familyTemp);
                            }
                        }
                        fontFamilySelectPanel.FontFamilyNames = tempFontList;
                    }

                    fontFamilySelectPanel.SelectedValue += fontFamilySelectPanel_OnSelectedValue;

                    Border border = new Border();
                    // The popup is limited to 200 high and kept at least 140 wide.
                    border.MaxHeight = 200d;
                    border.MinWidth = 140d;
                    border.Child = fontFamilySelectPanel;
                    _popupContent = border;
                }
                return _popupContent;
            }
        }

        void fontFamilySelectPanel_OnSelectedValue(object sender, EventArgs e)
        {
            // The popup is closed before the value is read, so it closes even when nothing gets
            // applied.
            this.IsOpenPopup = false;
            this.IsSelected = false;

            FontFamilySelectPanel panel = sender as FontFamilySelectPanel;

            // A null pick clears the face and the remembered name but sends no command, so the
            // selection keeps its current font.
            if (panel.Value == null)
            {
                this.txtFontFamily.Text = string.Empty;
                this.fontNameTemp = string.Empty;
            }
            else
            {
                this.fontNameTemp = panel.Value.Name;
                this.txtFontFamily.Text = panel.Value.Description;
                this.txtFontFamily.FontFamily = new System.Windows.Media.FontFamily(this.fontNameTemp);

                // Name is what builds the FontFamily sent to the editor, while Description is only
                // the text shown on the face.
                this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontFamilyProperty, new System.Windows.Media.FontFamily(panel.Value.Name) });
            }
          
        }

        public override void OnCommand(object arg)
        {
            // A blank remembered name is treated the same as no choice.
            if (!string.IsNullOrWhiteSpace(this.fontNameTemp))
            {
                this.Editor.ExecuteCommand(COMMANDTEXT, new object[] { Inline.FontFamilyProperty, new System.Windows.Media.FontFamily(this.fontNameTemp) });
            }
        }

        /// <summary>
        /// Only the enabled and selected states change here; the face is not synced with the font
        /// of the current selection.
        /// </summary>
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

               
            }
        }
    }

   
}
