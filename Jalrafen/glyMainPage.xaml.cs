/*
 * Acts as the shell page after login. It shows a welcome line, loads admin pages into ContentFrame
 * from the menu buttons, highlights the matching link after each navigation and returns the user
 * to Default on logout. Login state and user details are read from GlobalState. A one-second,
 * one-shot timer loads the first admin page after construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace Jalrafen
{
    public partial class glyMainPage : UserControl
    {
         DispatcherTimer startTimer = new DispatcherTimer();
        public glyMainPage()
        {
            InitializeComponent();
            // When the user is not logged in, the Default page replaces this control's content,
            // but the welcome text and the timer below are still set up; the tick then skips
            // navigation.
            if (!GlobalState.IsLogin)
            {
                this.Content = new Default();
            }
            // With zsxm "A" and yhqx "B", this shows "A您已登录：B".
            WelcomeTextBlock.Text = GlobalState.zsxm + @"您已登录：" + GlobalState.yhqx;
             startTimer.Interval = new TimeSpan(0,0,1);
             startTimer.Tick += new EventHandler(StartTimer_Tick);
             startTimer.Start();
        }

        private void StartTimer_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire only once.
            startTimer.Stop();
            if (GlobalState.IsLogin)
            {
                ContentFrame.Source = new Uri("admin/gldfjzj.xaml", UriKind.Relative);
            }
        }

        // Executes when the user navigates to this page.
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            // Only HyperlinkButton children with a NavigateUri are changed. Each gets ActiveLink
            // when its URI text exactly equals the navigated URI, and InactiveLink otherwise, so a
            // link written in a different path form stays inactive.
            foreach (UIElement child in LinksStackPanel.Children)
            {
                HyperlinkButton hb = child as HyperlinkButton;
                if (hb != null && hb.NavigateUri != null)
                {
                    if (hb.NavigateUri.ToString().Equals(e.Uri.ToString()))
                    {
                        VisualStateManager.GoToState(hb, "ActiveLink", true);
                    }
                    else
                    {
                        VisualStateManager.GoToState(hb, "InactiveLink", true);
                    }
                }
            }
        }

        // If an error occurs during navigation, show an error window
        private void ContentFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Marking the failure as handled keeps the frame from raising it as an exception; the
            // error window shows the failing URI instead.
            e.Handled = true;
            ErrorWindow w = new ErrorWindow(e.Uri);
            w.Show();
        }


        private void btn_zx_Click(object sender, RoutedEventArgs e)
        {
            // Logout clears only these six fields; the df* fields, hqjqm, hqscfs, hqxzsf and the
            // rest keep their values.
            GlobalState.IsLogin = false;
            GlobalState.yhm = "";
            GlobalState.yhqx = "";
            GlobalState.zsxm = "";
            GlobalState.email = "";
            GlobalState.ssbm = "";
            // Replacing Content discards this page together with its frame.
            this.Content = new Default();
        }

        private void btn_xggrxx_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source = new Uri("admin/qbclyuhu.xaml", UriKind.Relative);
        }

        private void btn_ljyh_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source=new Uri("admin/adbtygl.xaml",UriKind.Relative);
        }

        private void btn_yhsh_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("admin/adtjyg.xaml", UriKind.Relative);
        }

        private void btn_zysh_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("admin/aalqzgx.xaml", UriKind.Relative);
        }

        private void btn_ryzyxz_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("admin/adscyxz.xaml", UriKind.Relative);
        }

        private void btn_jxzyxz_Click(object sender, RoutedEventArgs e)
        {
            // This is the same page the startup timer loads.
            ContentFrame.Source=new Uri("admin/gldfjzj.xaml",UriKind.Relative);
        }

        private void btn_tjdy_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("admin/aalsjbb.xaml", UriKind.Relative);
        }
    }
}
