/*
 * Shows a page from the download folder in a host control inside a child window. The constructor
 * builds the page's relative address and starts a timer. The first tick stops the timer and loads
 * that page, so loading waits 600 ms after construction. A button reloads the page, and the close
 * button stops the timer, clears the host and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Threading;
using Silverlight.Views;

namespace Jalrafen
{
    public partial class ChildWindow_htmlhost_zysh : ChildWindow
    { private AuditPage op;
      /// <summary>
      /// Relative address, fixed once in the constructor and reused by the timer tick and the
      /// reload button.
      /// </summary>
      private String url;
      private DispatcherTimer t = new DispatcherTimer();
        public ChildWindow_htmlhost_zysh(AuditPage ck_wjsh)
        {
            InitializeComponent();
            op = ck_wjsh;
            this.url = "../download/" + GlobalState.BasePath;
t.Interval = TimeSpan.FromMilliseconds(600) ;
            this.host.SourceUri = null;
            t.Tick += new EventHandler(b_Tick);
            t.Start();

        }

        private void b_Tick(object sender, EventArgs e)
        {
            // An empty catch hides any failure to set the margin or address, which leaves the host
            // blank.
            try
            {
                t.Stop();
                this.host.SourceUri = null;
                this.host.Margin= new Thickness(10,44, 10, 10); ;
                this.host.SourceUri = new Uri(url, UriKind.Relative);

            }
            catch
            {
            };
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {

        }


        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
         }

        private void btn_dk_Click(object sender, RoutedEventArgs e)
        {
            this.host.SourceUri = new Uri(url, UriKind.Relative);
        }

        /// <summary>
        /// Stops the timer as well, so a tick still pending cannot load the page after the window
        /// closes.
        /// </summary>
        private void btn_gb_Click(object sender, RoutedEventArgs e)
        {    this.DialogResult = false;
            t.Stop();
            this.host.SourceUri = null;
            this.Close();
        }
    }
}
