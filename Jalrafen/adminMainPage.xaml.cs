/*
 * Hosts the administrator shell: a content frame switched by buttons, a logout button that clears
 * the shared GlobalState login fields, and a timer that loads main.xaml into the frame about one
 * second after construction if the user is logged in. A logged-out user has the page content
 * replaced by Default at construction. After each frame navigation, hyperlink buttons in
 * LinksStackPanel are set to ActiveLink or InactiveLink by comparing their NavigateUri with the
 * new URI. Failed navigations are marked handled and reported in an ErrorWindow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;

namespace Jalrafen
{
    public partial class adminMainPage : UserControl
    {
        /// <summary>
        /// Kept as a field so the tick handler can stop the same timer it was started on.
        /// </summary>
        DispatcherTimer dispatchertimer = new DispatcherTimer();
        public adminMainPage()
        {
            InitializeComponent();
            // Swapping the content does not end the constructor, so the login text and the timer
            // below are still set up for a logged-out user.
            if (GlobalState.IsLogin == false)
            {
                this.Content = new Default();
            }

              //设置登录状态显示
              this.LoginTipTextBlock.Text="　　　　您当前的登录状态是已登录！";
             // TimeSpan(0, 0, 1) is hours, minutes, seconds, so the first tick comes after one
             // second.
             dispatchertimer.Interval = new TimeSpan(0, 0, 1);
             dispatchertimer.Tick += new EventHandler(dispatchertimerTick);
             dispatchertimer.Start();
            
        }
        
            void dispatchertimerTick(Object sender, EventArgs e)
            {
            // Stopping first makes the timer fire once; IsLogin is read again at tick time, so a
            // logout within that second skips the navigation.
            dispatchertimer.Stop();
                if (GlobalState.IsLogin == true)
                {
                    this.ContentFrame.Source = new Uri("main.xaml", UriKind.Relative);


                }
            }


        // 跳转页页同时，更改导航按钮状态
        private void ContentFrame_Navigated(object sender, NavigationEventArgs e)
        {
            foreach (UIElement child in LinksStackPanel.Children)
            {
                HyperlinkButton hb = child as HyperlinkButton;
                if (hb != null && hb.NavigateUri != null)
                {
                    // Compares the full URI strings exactly, so "main.xaml" and "/main.xaml" would
                    // count as different and leave that button inactive.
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

        // 如果跳转失败，显示错误窗体
        private void ContentFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Marking the failure handled keeps it from being raised as an unhandled exception;
            // the ErrorWindow reports it instead.
            e.Handled = true;
            ChildWindow errorWin = new ErrorWindow(e.Uri);
            errorWin.Show();
        }

        private void btn_tc_Click(object sender, RoutedEventArgs e)
        {
             ///整全局登录状态
            GlobalState.IsLogin = false;
            // Each field is reset to an empty string, not null, so code that reads them after
            // logout gets "".
            GlobalState.yhm = "";
            GlobalState.yhqx = "";
            GlobalState.zsxm = "";
            GlobalState.email = "";
            GlobalState.ssbm = "";
            this.Content = new Default();
        }
       

        private void image3_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
        }

        
        private void btn_jcsz_Click(object sender, RoutedEventArgs e)
       {
            // Setting Source starts a frame navigation, which raises ContentFrame_Navigated and
            // refreshes the link states.
            this.ContentFrame.Source = new Uri("Pages/Jcsz.xaml", UriKind.Relative);
            }

        private void btn_xggrxx_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/Xggrxx.xaml", UriKind.Relative);
        }


        private void btn_ljyh_Click(object sender, RoutedEventArgs e)
        {

            this.ContentFrame.Source = new Uri("Pages/ljyh.xaml", UriKind.Relative);
        }

        private void btn_yhsh_Click(object sender, RoutedEventArgs e)
        {

            this.ContentFrame.Source = new Uri("Pages/yhsh.xaml", UriKind.Relative);

        }

        private void btn_zysh_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/zysh.xaml", UriKind.Relative);
        }

        private void btn_ryzyxz_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/ryzyxz.xaml", UriKind.Relative);
        }

        private void btn_gggl_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/gggl.xaml", UriKind.Relative);
        }

        private void btn_jxzyxz_Click(object sender, RoutedEventArgs e)
        {
            // Goes back to main.xaml, the same page the startup timer loads.
            this.ContentFrame.Source = new Uri("main.xaml", UriKind.Relative);
        }

        private void btn_tjdy_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/tjdy.aspx", UriKind.Relative);
        }
        private void btn_zx_Click(object sender, RoutedEventArgs e)
        {
            this.ContentFrame.Source = new Uri("Pages/zxyh.xaml", UriKind.Relative);
        }

        }
    }
