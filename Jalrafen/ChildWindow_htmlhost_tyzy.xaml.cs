/*
 * Shows a download-folder page in an HTML host control, inside a child window opened from a
 * CategoryPage. The address comes from GlobalState.BasePath, and a 600 ms DispatcherTimer assigns
 * it once, after the window has appeared. The open button reloads the page, and the close button
 * stops the timer, empties the host and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.ServiceModel;
using Silverlight.Views;
using System.Windows.Threading;
namespace Jalrafen
{
    public partial class ChildWindow_htmlhost_tyzy : ChildWindow
    {
        CategoryPage ownerPage; string pageUrl;
        DispatcherTimer loadTimer;
        public ChildWindow_htmlhost_tyzy(CategoryPage ck_wjsh)
        {
            // The path is relative, so a BasePath of x.htm becomes ../download/x.htm, resolved
            // against the application.
            pageUrl = "../download/" + GlobalState.BasePath;
            loadTimer = new DispatcherTimer();
            this.InitializeComponent();
            this.ownerPage = ck_wjsh;
            loadTimer.Interval = TimeSpan.FromMilliseconds(600);
            // The host is left empty until the timer fires.
            host.SourceUri = null;
            loadTimer.Tick += new EventHandler(delegate(Object sender3, EventArgs e3)
           {
               try
               {
                   // The timer stops itself on its first tick, so each window loads the page only
                   // once.
                   loadTimer.Stop();
                   host.SourceUri = null;
                   host.Margin = new Thickness(10, 44, 10, 10);
                   host.SourceUri = new Uri(pageUrl, UriKind.Relative);
               }
               catch
               {
               }
           });

            loadTimer.Start();
        }
         void cw_loaded(object sender, RoutedEventArgs e)
        {
        }
         void cw_zysh_Closed(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void btn_dk_Click(object sender, RoutedEventArgs e)
        {
            host.SourceUri = new Uri(pageUrl, UriKind.Relative);
        }

        private void btn_gb_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            loadTimer.Stop();
            // The host source is emptied before the window closes.
            host.SourceUri = null;
            this.Close();
        }
    }
}
