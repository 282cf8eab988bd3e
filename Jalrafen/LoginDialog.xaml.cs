/*
 * Runs a Silverlight login window. It shows a four-character image code, checks whether the
 * software is registered and whether the user table is over its limits, then checks the typed
 * name, password and code against the server. CheckRegistration loads the registration row
 * asynchronously. Its handler in RegistrationChecker sets isRegistered and GlobalState.isrjzc,
 * then calls CheckUserLimit, whose loaded handler in UserCountChecker writes the shared syb flag.
 * The login click reads syb inside its own load callback, and a true value there shows an upgrade
 * message instead of signing in.
 */
using System;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Web;

namespace Jalrafen
{
    public partial class LoginDialog : ChildWindow
    {
        private SecurityHelper gj = new SecurityHelper();
        private IndentifyCodeClass ic = new IndentifyCodeClass();
        /// <summary>
        /// The code currently drawn in image_dlyzm. It is replaced on every refresh and after every
        /// wrong entry.
        /// </summary>
        private string yzm = "";
        private Silverlight.Web.DomainService1 DomainService1 = new DomainService1();
        /// <summary>
        /// Starts as GlobalState.isrjzc and may later be set by RegistrationChecker. When true,
        /// CheckUserLimit skips the user-count query.
        /// </summary>
        private bool isRegistered = false;
        /// <summary>
        /// Limit flag read by the login callback, where true blocks sign-in. It is written by
        /// CheckUserLimit, by its caller in btn_yhdl_Click and by UserCountChecker once the user
        /// table has loaded.
        /// </summary>
        private bool syb = true;
        private Jalrafen.Default _homePage;
        /// <summary>
        /// Kept in a field so the Completed delegate in btn_yhdl_Click can read the entities of
        /// this load.
        /// </summary>
        private LoadOperation<UserAccount> login_op;
        /// <summary>
        /// Hides the register button, draws the first code into a 150 by 30 image and starts the
        /// registration check. Any exception that escapes the check leaves isRegistered false.
        /// </summary>
        public LoginDialog(Jalrafen.Default xdzy)
        {
            InitializeComponent();
            _homePage = xdzy;

            RegisterButton.Visibility = Visibility.Collapsed;
            yzm = ic.CreateIndentifyCode(4);
            ic.CreatImage(yzm, image_dlyzm, 150, 30);

            try
            {
                CheckRegistration();
            }
            catch
            {
                isRegistered = false;
            }

        }

        /// <summary>
        /// When GlobalState already records a registration, nothing is loaded. Otherwise
        /// OnRegistrationLoaded finishes the check after the load. If starting the load throws, the
        /// copy counts as unregistered and the user limit is checked directly.
        /// </summary>
        private void CheckRegistration()//控制软件授权
        {
            try
            {
                RegistrationChecker e1 = new RegistrationChecker();
                e1.dialog = this;
                isRegistered = GlobalState.isrjzc;

                if (isRegistered == true)
                {
                    return;
                }
                e1.registrationValid = false;

                DomainService1.Load(DomainService1.GetWn_rjzcQuery()).Completed += e1.OnRegistrationLoaded;
            }
            catch (Exception)
            {
                isRegistered = false;
                GlobalState.isrjzc = false;
                CheckUserLimit();
            }
        }

        /// <summary>
        /// Returns syb as it stands at call time. When the copy is registered, syb becomes false at
        /// once. When it is unregistered, the new value only arrives once UserCountChecker's
        /// handler runs. Any exception returns true, which blocks login.
        /// </summary>
        private bool CheckUserLimit()//判断用户是否超过限制
        {
            try
            {

                LimitState aa = new LimitState();
                aa.issy = false;

                if (!isRegistered)
                {
                    UserCountChecker e = new UserCountChecker();
                    e.limitState = aa;
                    e.dialog = this;
                    e.totalLogins = 0;
                    e.userCount = 0;
                    DomainService1.Load(DomainService1.GetWn_yhQuery()).Completed += e.OnUserDataLoaded;
                }
                else
                {
                    aa.issy = false;
                    syb = aa.issy;
                    
                }

                return syb;
            }
            catch { return true; }
        }

        /// <summary>
        /// Draws a fresh code, so a code typed earlier no longer matches.
        /// </summary>
        private void textblock_dlsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                yzm = ic.CreateIndentifyCode(4);
                ic.CreatImage(yzm, image_dlyzm, 150, 30);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_yhdl_Click(object sender, RoutedEventArgs e)
        {
            try

            {
                LoginCredentials e1 = new LoginCredentials();



                System.Threading.Thread.Sleep(500);

                // For an unregistered copy this reissues the user query. The callback below reads
                // whatever syb holds when the login load completes.
                syb = CheckUserLimit();
                e1.UserName = "";
                e1.Password = "";
                // Checks run in the order name, password, code, and each stops at the first empty
                // or wrong field.
                if (UserNameInput.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("请输入用户名", "提示", MessageBoxButton.OK);
                    return;
                }
                e1.UserName = gj.ConvertSQL(UserNameInput.Text.Trim());

                if (PasswordInput.Password.Trim() == string.Empty)
                {
                    MessageBox.Show("请输入密码", "提示", MessageBoxButton.OK);
                    return;
                }
                e1.Password = gj.ConvertSQL(PasswordInput.Password.Trim());

                // Case and surrounding spaces are ignored, so a typed " ab3k " matches AB3K. A
                // miss also draws a new code, so the user must retype it.
                if (textbox_dlyzm.Text.Trim() == string.Empty || textbox_dlyzm.Text.Trim().ToUpper() != yzm.ToUpper())
                {
                    MessageBox.Show("请输入验证码或验证码错误", "提示", MessageBoxButton.OK);
                    yzm = ic.CreateIndentifyCode(4);
                    ic.CreatImage(yzm, image_dlyzm, 150, 30);
                    return;
                }
                textblock_bgts.Visibility = Visibility.Visible;
                textblock_bgts.Text = "请稍候，正在检查账号密码";

                // The typed password is encrypted with GlobalState.salt and GlobalState.jmmy and
                // compared with the stored value, so stored passwords must use the same
                // encryption. Disabled accounts never match.
                var query2 = from ld in DomainService1.GetWn_yhQuery()
                             where ld.UserName.Trim() == e1.UserName && ld.Password == SecurityHelper.Encrypt(e1.Password, GlobalState.salt, GlobalState.jmmy)
                             && ld.IsEnabled == true
                             select ld;
                login_op = DomainService1.Load(query2);
                login_op.Completed += delegate(object sender1, EventArgs e2)
                {
                    try
                    {

                        // No enabled account matched, so the wait text is hidden and the dialog
                        // stays open for another try.
                        if (login_op.Entities.Count() == 0)
                        {
                            MessageBox.Show("请输入用户名、密码正确或账号正常！", "提示", MessageBoxButton.OK);
                            textblock_bgts.Visibility = Visibility.Collapsed;

                            return;
                        }

                        else
                        {
                            // The credentials are valid, but the limit check found the limit
                            // reached, so no session is started.
                            if (syb == true)
                            {
                                textblock_bgts.Visibility = Visibility.Visible;
                                textblock_bgts.Text = "系统检测到软件到使用期或到使用人数上线，请升级软件；\r\n升级方式如下：\r\n1 请将当前登录界面发到公司服务器端（support【AT】vendor.example）邮箱(邮件如无分公司后缀，密码：<password>)，\r\n2 我公司客服人员(QQ:10000000；电话：00000000000)将会在第二天的工作时间内将升级版本发回。\r\n谢谢！！！";
                                return;
                            }
                            // The first matching account is copied into GlobalState for the rest
                            // of the application.
                            UserAccount aa = login_op.Entities.First();
                            GlobalState.email = aa.email;
                            GlobalState.IsLogin = true;
                            GlobalState.yhm = aa.UserName;
                            GlobalState.yhqx = aa.Role;
                            GlobalState.zsxm = aa.RealName;
                            GlobalState.ssbm = aa.Code;
                            try
                            {
                                
                                // A null LoginCount makes .Value throw, and the catch starts the
                                // count at 1. Otherwise a count of 4 becomes 5.
                                aa.LoginCount = aa.LoginCount.Value + 1;
                            }

                            catch
                            {
                                aa.LoginCount = 1;
                            }
                            // Saves the new count before the window closes.
                            DomainService1.SubmitChanges();
                            base.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("登录失败！" + ex.Message, "提示", MessageBoxButton.OKCancel);
                    }





                };

            }
            catch
            {


            }

        }





        /// <summary>
        /// Setting DialogResult closes the ChildWindow and reports true to its opener.
        /// </summary>
        private void btn_yxqd_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Closes the ChildWindow, reporting false.
        /// </summary>
        private void btn_yxqx_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private sealed class RegistrationChecker
        {
            public bool registrationValid;
            public LoginDialog dialog;

            public void OnRegistrationLoaded(object SS1, EventArgs EE1)
            {
                // An empty registration table means unregistered, and the user limit is checked
                // before returning.
                if (dialog.DomainService1.wn_rjzcs.Count() == 0)
                {
                    dialog.isRegistered = false;
                    GlobalState.isrjzc = false;
                    dialog.CheckUserLimit();
                    return;
                }
                // Only the first row's Summary is used. It counts as registered only when it
                // equals GlobalState.hqjqm encrypted with the same salt and key. A non-empty
                // mismatch leaves isRegistered unchanged, and CheckUserLimit runs in either case.
                string gg = (dialog.DomainService1.wn_rjzcs.First().Summary ?? string.Empty).Trim();

                if (gg == null || gg == string.Empty)
                {
                    registrationValid = false;
                    dialog.isRegistered = registrationValid;
                    GlobalState.isrjzc = false;
                }
                else if (gg == SecurityHelper.Encrypt(GlobalState.hqjqm, GlobalState.salt, GlobalState.jmmy))
                {
                    registrationValid = true;
                    dialog.isRegistered = registrationValid;
                    GlobalState.isrjzc = true;
                }
                dialog.CheckUserLimit();//判断用户是否超过限制
            }
        }

        /// <summary>
        /// Box for the limit result, set in CheckUserLimit and UserCountChecker.
        /// </summary>
        private sealed class LimitState
        {
            public bool issy;
        }

        private sealed class UserCountChecker
        {
            public LimitState limitState;
            public int totalLogins;
            public int userCount;
            public LoginDialog dialog;

            public void OnUserDataLoaded(object SS, EventArgs EE)
            {
                // Null LoginCount values are skipped by Sum.
                totalLogins = dialog.DomainService1.wn_yhs.Sum(u => u.LoginCount) ?? 0;
                userCount = dialog.DomainService1.wn_yhs.Count();

                // The limit is reached at 30 users or 1000 total logins. For example, 29 users
                // with 999 logins passes, while 30 users with no logins blocks.
                if (userCount >= 30 || totalLogins >= 1000)
                {
                    limitState.issy = true;
                    dialog.syb = limitState.issy;
                }
                else
                {
                    limitState.issy = false;
                    dialog.syb = limitState.issy;
                }
            }
        }

        /// <summary>
        /// Holds the trimmed name and password after they pass through ConvertSQL.
        /// </summary>
        private sealed class LoginCredentials
        {
            public string UserName;
            public string Password;
        }

    }
}
