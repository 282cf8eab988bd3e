/*
 * Fills ErrorTextBox from either an exception, with its message and stack trace, or an address
 * that could not be shown. A null argument leaves the box as its XAML sets it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Jalrafen
{
    /// <summary>
    /// 错误窗体：显示未处理的异常或跳转失败的地址
    /// </summary>
    public partial class ErrorWindow : ChildWindow
    {
        public ErrorWindow(Exception e)
        {
            InitializeComponent();
            if (e != null)
            {
                ErrorTextBox.Text = e.Message + Environment.NewLine + Environment.NewLine + e.StackTrace;
            }
        }

        public ErrorWindow(Uri uri)
        {
            InitializeComponent();
            if (uri != null)
            {
                ErrorTextBox.Text = "页面未找到：\"" + uri.ToString() + "\"";
            }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the ChildWindow and reports true to its Closed handler.
            this.DialogResult = true;
        }
    }
}
