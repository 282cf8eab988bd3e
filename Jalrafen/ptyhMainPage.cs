/*
 * Shows the signed-in user's main page, holding its login state and current user values in the
 * shared static GlobalState. The constructor fills the status text and starts a one-second timer
 * whose first tick loads the default page into ContentFrame. The button handlers change the
 * frame's Source, and the Navigated handler then marks the matching link as active. Logging out
 * clears the GlobalState fields and swaps the page content for a Default instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using Jalrafen;

namespace Jalrafen
{
    public partial class ptyhMainPage : UserControl
    {
        /// <summary>
        /// Single-shot timer: its Tick handler stops it on the first call, so the delayed check
        /// below runs once.
        /// </summary>
        DispatcherTimer m_DispatcherTimer = new DispatcherTimer();
        public ptyhMainPage()
        {
            InitializeComponent();
            //判断是否登录
            if (GlobalState.IsLogin == false)
            {
                // The constructor does not return here, so the status text is still filled and the
                // timer still started after the content is replaced.
                this.Content = new Default();
            }
            // Shows zsxm followed by yhqx in brackets; with zsxm "A" and yhqx "B" the text is
            // "A(B)".
            this.LoginStatusText.Text = GlobalState.zsxm + "(" + GlobalState.yhqx + ")";
            m_DispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            m_DispatcherTimer.Tick += new EventHandler(m_DispatcherTimer_Tick);
            m_DispatcherTimer.Start();
        }
        //一秒后验证是否有登录
        void m_DispatcherTimer_Tick(object sender, EventArgs e)
        {
            m_DispatcherTimer.Stop();
            //判断是否登录
            if (GlobalState.IsLogin)
            {
                // Same URI as btn_jxzyxz_Click, so this is the page shown after login.
                ContentFrame.Source = new Uri("/jxzyxzdz", UriKind.Relative);
            }
        }
        // After navigation, highlight the link of the current page
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            foreach (UIElement child in LinksStackPanel.Children)
            {
                HyperlinkButton hb = child as HyperlinkButton;
                if (hb != null && hb.NavigateUri != null)
                {
                    // Matches by comparing the full URI strings, so a link is active only if its
                    // NavigateUri text equals the navigated URI exactly.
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
            // Marking the error handled keeps the navigation exception from going further, and the
            // error window is shown in its place.
            e.Handled = true;
            ChildWindow errorWin = new ErrorWindow(e.Uri);
            errorWin.Show();
        }
        //退出登录
        private void btn_zx_Click(object sender, RoutedEventArgs e)
        {
            // Every user field is reset to an empty string so no value from the previous login
            // survives.
            GlobalState.IsLogin = false;
            GlobalState.yhm = "";
            GlobalState.yhqx = "";
            GlobalState.zsxm = "";
            GlobalState.email = "";
            GlobalState.ssbm = "";
            this.Content = new Default();
        }
        //修改个人信息
        private void btn_xggrxx_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source = new Uri("/xggrxx", UriKind.Relative);
        }
        //链接用户
        private void btn_ljyh_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source = new Uri("/ljyh", UriKind.Relative);
        }
        private void btn_ryzyxz_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source = new Uri("/mzry", UriKind.Relative);
        }
        private void btn_jxzyxz_Click(object sender, RoutedEventArgs e)
        {
            ContentFrame.Source = new Uri("/jxzyxzdz", UriKind.Relative);
        }
    }
}
