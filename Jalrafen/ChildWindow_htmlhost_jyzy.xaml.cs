/*
 * Shows a page from the download folder in an HTML host control, inside a child window opened from
 * a ClassificationPage. The constructor builds the relative address from GlobalState.BasePath. A
 * 600 ms DispatcherTimer then sets the host's source once, after the window has been shown. The
 * open button loads the same address again, and the close button stops the timer, clears the
 * source and closes the window.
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
    public partial class ChildWindow_htmlhost_jyzy : ChildWindow
    {
        ClassificationPage ownerPage; string pageUrl;
        DispatcherTimer loadTimer;
        public ChildWindow_htmlhost_jyzy(ClassificationPage ck_wjsh)
        {
            // For example, a BasePath of a/b.htm gives ../download/a/b.htm, which is resolved
            // relative to the application.
            pageUrl = "../download/" + GlobalState.BasePath;
            loadTimer = new DispatcherTimer();
            this.InitializeComponent();
            this.ownerPage = ck_wjsh;
            loadTimer.Interval = TimeSpan.FromMilliseconds(600);
            // The host starts with no page, and loading waits for the first timer tick.
            host.SourceUri = null;
            loadTimer.Tick += new EventHandler(delegate(Object sender3, EventArgs e3)
           {
               try
               {
                   // Stopping the timer at the start of the tick means the page is loaded only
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
            // The source is cleared before Close, so the host holds no page once the window goes
            // away.
            host.SourceUri = null;
            this.Close();
        }
    }
}
