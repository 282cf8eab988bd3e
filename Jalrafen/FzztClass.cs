/*
 * Attaches a right-click menu with copy, paste, cut and select-all entries to a TextBox. creatMenu
 * builds the items through Menu, which wires every item to mi_Click. mi_Click passes the clicked
 * item's header text to OptionMenu, which works on the clipboard and the stored TextBox. The menu
 * and the TextBox are kept in fields, so each instance serves one TextBox at a time, and creatMenu
 * must run before any click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
namespace Jalrafen
{
    public class FzztClass
    {
        /// <summary>
        /// TextBox菜单
        /// 实现的功能包括复制、粘贴、剪切、全选
        /// </summary>
        ContextMenu cm;
        /// <summary>
        /// TextBox菜单
        /// </summary>
        /// <param name="textBox"></param>
        public void creatMenu(TextBox textBox)
        {
            // A second call replaces both cm and Mytext, so clicks on an earlier menu then act on
            // the newer TextBox.
            cm = new ContextMenu();
            cm.Items.Add(Menu("复制", "/Images/Button/smallbtn/small_copy.png"));
            cm.Items.Add(Menu("粘贴", "/Images/Button/smallbtn/small_paste.png"));
            cm.Items.Add(Menu("剪切", "/Images/Button/smallbtn/small_cut.png"));
            cm.Items.Add(new Separator());
            cm.Items.Add(Menu("全选", "/Images/Button/bigbtn/big_select.png"));
            ContextMenuService.SetContextMenu(textBox, cm);
            this.Mytext = textBox;
        }
        TextBox Mytext;
        private MenuItem Menu(string header, string icon)
        {
            MenuItem mi = new MenuItem();
            mi.Header = header;
            // When icon is null the item is shown with text only.
            if (icon != null)
            {
                Image img = new Image();
                img.Source = new ImageSourceConverter().ConvertFromString(icon) as ImageSource;
                mi.Icon = img;
            }
            mi.Click += new System.Windows.RoutedEventHandler(mi_Click);
            return mi;
        }
        private void mi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            try
            {
                // Any exception from the clipboard or the TextBox is discarded; focus still
                // returns to the TextBox and the menu still closes.
                OptionMenu(mi.Header.ToString());
            }
            catch (System.Exception) { }
            Mytext.Focus();
            cm.IsOpen = false;
        }
        private void OptionMenu(string header)
        {
            // Headers are matched as exact strings, so a label changed in creatMenu must also be
            // changed here, or clicking that item does nothing.
            switch (header)
            {
                case "复制":
                    Clipboard.SetText(Mytext.SelectedText);
                    break;
                case "剪切":
                    Clipboard.SetText(Mytext.SelectedText);
                    Mytext.SelectedText = "";
                    break;
                case "粘贴":
                    Mytext.SelectedText = Clipboard.GetText();
                    break;
                case "全选":
                    Mytext.SelectAll();
                    break;
            }
        }
    }
}
