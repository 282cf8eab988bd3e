/*
 * Runs the login screen of a Silverlight client. It draws a four-character captcha, asks
 * DomainService1 whether the installation is registered and, if not, whether the trial limits are
 * used up. It then signs users in, registers the software or emails a forgotten password. The
 * constructor starts the chain get_sfsyrj then get_sfyx, whose results land in sfzc, sfyxpd and
 * GlobalState, and the login handler recomputes sfyxpd before using it. Every domain load is
 * asynchronous, so results are handled in Completed callbacks. The login and recovery handlers
 * share wn_yhQuery3, wn_yhLoadOperation3 and the single captcha value yzm_urlimg.
 */
namespace Jalrafen
{
    using System;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Silverlight.Web;
    using Jalrafen.ServiceReference_wcfhs;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
   

    public partial class LoginPage : UserControl
    {
        /// <summary>
        /// Supplies ConvertSQL for typed user names and passwords, and Decrypt for password
        /// recovery.
        /// </summary>
        private SecurityHelper jq = new SecurityHelper();
        private IndentifyCodeClass picture = new IndentifyCodeClass();
        /// <summary>
        /// Current captcha text; both the login and the recovery forms compare their input against
        /// it case-insensitively.
        /// </summary>
        string yzm_urlimg = "";
        private DomainService1 domainService_yh = new DomainService1();
        /// <summary>
        /// Mirrors GlobalState.isrjzc; when true, get_sfyx skips the trial check.
        /// </summary>
        bool sfzc = false;
        /// <summary>
        /// When true, a login with valid credentials is refused at the trial check; it stays true
        /// until get_sfyx assigns it.
        /// </summary>
        bool sfyxpd = true;
        private EntityQuery<UserAccount> wn_yhQuery3;
        private LoadOperation<UserAccount> wn_yhLoadOperation3;
        public LoginPage()
        {
            InitializeComponent();          
            btn_rjzc.Visibility = Visibility.Collapsed;
            // One code is drawn into both captcha images at 150 by 30, so either form accepts the
            // same text until one is refreshed.
            yzm_urlimg = picture.CreateIndentifyCode(4);
            picture.CreatImage(yzm_urlimg, image_dlyzm, 150, 30);
            picture.CreatImage(yzm_urlimg, image_zhyzm, 150, 30);
             // A failure while starting the registration check leaves the page treated as
             // unregistered.
             try
            {
                get_sfsyrj();
            }
            catch
            {
                sfzc = false;              
            }    
           
        }


        private void get_sfsyrj()
        {
            try
            {

                sfzc = GlobalState.isrjzc;
                // A cached registration skips the server load and get_sfyx, leaving sfyxpd at its
                // initial true until btn_yhdl_Click calls get_sfyx, which then sets it false
                // because sfzc is true.
                if (sfzc) return;
               

                bool iszc = false;


                // After the registration rows load, the first row's trimmed Summary is compared
                // with the expected code for this machine.
                domainService_yh.Load(domainService_yh.GetWn_rjzcQuery()).Completed += delegate
                {
                    if ((from n in domainService_yh.wn_rjzcs select n).Count() == 0)
                    {
                        sfzc = false;
                        GlobalState.isrjzc = false;
                    }

                    String sj_zcm = (from n in domainService_yh.wn_rjzcs select n).First().Summary.Trim();
                    if (sj_zcm == null || sj_zcm == System.String.Empty)
                    {
                        iszc = false;
                        sfzc = iszc;
                        GlobalState.isrjzc = false;
                    }
                    else
                    {
                        // The expected code is Encrypt(hqjqm, salt, jmmy); only an exact match
                        // marks the installation registered, and a mismatch leaves the flags as
                        // they were.
                        String z = SecurityHelper.Encrypt(GlobalState.hqjqm, GlobalState.salt, GlobalState.jmmy);
                        if (sj_zcm == z)
                        {
                            iszc = true;
                            sfzc = iszc;
                            GlobalState.isrjzc = true;

                        }
                    }

                   // The trial check starts only after the registration result is stored, so
                   // get_sfyx sees the updated sfzc.
                   get_sfyx();


                };
            }
            catch (Exception)
            {
                // If the load cannot be started, the page counts as unregistered and still runs
                // the trial check.
                sfzc = false;
                GlobalState.isrjzc = false;
                get_sfyx();
            }
           


        }

        /// <summary>
        /// Returns sfyxpd as it stands when the method exits. In the unregistered branch, the load
        /// callback changes sfyxpd later, so the value returned comes from an earlier evaluation.
        /// Any exception returns true.
        /// </summary>
        private bool get_sfyx()
        {
            try
            {
                bool sfyx = false;
                if (!sfzc)
                {
                    int sys_hqdlcs = 0;
                    int sys_yhsl = 0;
                    domainService_yh.Load(domainService_yh.GetWn_yhQuery()).Completed += delegate
                    {


                        // Sums LoginCount over all accounts, skipping nulls. Example: 3 accounts
                        // with 12, 10 and 9 logins give 31, which reaches 30 and sets sfyxpd true.
                        // 4 accounts with 20 logins in total set it false.
                        sys_hqdlcs = (int)(from a in domainService_yh.wn_yhs select a.LoginCount).Sum();
                        sys_yhsl = (from a in domainService_yh.wn_yhs select a).Count();
                        if (sys_yhsl >= 5 || sys_hqdlcs >= 30)
                        {
                            sfyx = true;
                            sfyxpd = sfyx;

                        }
                        else
                        {
                            sfyx = false;
                            sfyxpd = sfyx;
                        }
                    };


                }
                else
                {
                    // A registered installation is never blocked by the trial limits.
                    sfyx = false;
                    sfyxpd = sfyx;
                }
                return sfyxpd;
            }
            catch
            {
                return true;
            }

        }

        // ********************************************************刷新验证码
        private void textblock_dlsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Refreshing replaces the shared code, so the recovery image no longer shows the
                // text that will be accepted.
                yzm_urlimg = picture.CreateIndentifyCode(4);
                picture.CreatImage(yzm_urlimg, image_dlyzm, 150, 30);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        // ********************************************************用户登录
        private void btn_yhdl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Blocks the UI thread for 500 ms before any input is checked.
                Thread.Sleep(500);
                sfyxpd = get_sfyx();
                string yhm = "";
                string yhmm = "";
                if (tbx_dlyhm.Text.Trim() == String.Empty)
                {
                    MessageBox.Show("请输入登录用户名！", "系统提示信息", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    yhm = jq.ConvertSQL(tbx_dlyhm.Text.Trim());
                }


                // The user name ptzc switches the page into registration mode. It shows the
                // register button and code box, puts the machine value into the read-only user
                // name box and stops without logging in.
                if (yhm == "ptzc")
                {
                    btn_rjzc.Visibility = Visibility.Visible;
                    tbx_dlyhm.Text = GlobalState.hqjqm;
                    tbx_dlyhm.IsReadOnly = true;

                    tbx_zcm.Visibility = Visibility.Visible;
                  
                    return;
                }
                if (dl_mm.Password.Trim() == String.Empty)
                {
                    MessageBox.Show("请输入登录密码！", "系统提示信息", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    yhmm = jq.ConvertSQL(dl_mm.Password.Trim());
                }
                // On a wrong entry a new code is drawn, so every failed attempt needs a fresh
                // captcha.
                if (textbox_dlyzm.Text.Trim() == String.Empty || textbox_dlyzm.Text.Trim().ToUpper() != yzm_urlimg.ToUpper())
                {
                    MessageBox.Show("验证码错，请重新输入！", "系统提示信息", MessageBoxButton.OK);
                    yzm_urlimg = picture.CreateIndentifyCode(4);
                    picture.CreatImage(yzm_urlimg, image_dlyzm, 150, 30);
                    return;
                }

                textblock_bgts.Visibility = Visibility.Visible;
                textblock_bgts.Text = "用户登录    正在核对登录信息......";

                // The password is matched in encrypted form, so stored Password values must be
                // Encrypt(plain, salt, jmmy). The stored name is trimmed before comparison, and
                // disabled accounts never match.
                wn_yhQuery3 = from a in domainService_yh.GetWn_yhQuery()
                              where a.UserName.Trim() == yhm
                                    && a.Password == SecurityHelper.Encrypt(yhmm, GlobalState.salt, GlobalState.jmmy)
                                    && a.IsEnabled == true
                              select a;

                wn_yhLoadOperation3 = domainService_yh.Load(wn_yhQuery3);
                wn_yhLoadOperation3.Completed += (s3, e3) =>
                {
                    try
                    {
                        if (wn_yhLoadOperation3.Entities.Count() == 0)
                        {
                            MessageBox.Show("用户登录失败，请检查相关信息是否正确！", "系统提示信息", MessageBoxButton.OK);
                            textblock_bgts.Visibility = Visibility.Collapsed;
                            return;
                        }

                        // The trial block is checked after the credentials, so wrong credentials
                        // report the login failure first.
                        if (sfyxpd == true)
                        {
                            textblock_bgts.Visibility = Visibility.Visible;
                            textblock_bgts.Text = "试用期已到，检测无法进行！";
                            return;
                        }
                        UserAccount sj_yhinf_m = wn_yhLoadOperation3.Entities.First();

                        GlobalState.email = sj_yhinf_m.email;
                        GlobalState.IsLogin = true;
                        GlobalState.yhm = sj_yhinf_m.UserName;
                        GlobalState.yhqx = sj_yhinf_m.Role;
                        GlobalState.zsxm = sj_yhinf_m.RealName;
                        GlobalState.ssbm = sj_yhinf_m.Code;
                        
                        try
                        {
                            // A null LoginCount makes .Value throw, and the catch starts the count
                            // at 1. These counts feed the threshold of 30 in get_sfyx.
                            sj_yhinf_m.LoginCount = sj_yhinf_m.LoginCount.Value + 1;
                        }
                        catch {
                            sj_yhinf_m.LoginCount = 1;
                        }
                        


                        // The submit is not awaited; the page switches to the role's main page at
                        // once.
                        domainService_yh.SubmitChanges();
                        textblock_bgts.Visibility = Visibility.Visible;
                        textblock_bgts.Text = "用户登录已成功，正在打开系统页面......";
                        // The three role strings each map to one main page; any other role leaves
                        // the login page showing the success text.
                        if (GlobalState.yhqx == "系统管理员")
                        {
                            this.Content = new adminMainPage();
                        }
                        if (GlobalState.yhqx == "资源管理员")
                        {
                            this.Content = new glyMainPage();
                        }
                        if (GlobalState.yhqx == "用户")
                        {
                            this.Content = new ptyhMainPage();
                        }



                    }
                    catch (Exception x)
                    {
                        MessageBox.Show("发生错误，错误编码为5003！\n\n" + x.Message, "系统提示信息", MessageBoxButton.OKCancel);
                    }
                };
            }
            catch { }


        }


        // ********************************************************软件注册
        private void btn_rjzc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (tbx_zcm.Text.Trim() == String.Empty)
                {
                    MessageBox.Show("请输入注册码！", "系统提示信息", MessageBoxButton.OK);
                    return;
                }
                // This load only reports the number of accounts in a message box and does not
                // affect registration.
                domainService_yh.Load(domainService_yh.GetWn_yhQuery()).Completed += delegate
                {
                    MessageBox.Show("用户数量：" + (from n in domainService_yh.wn_yhs select n).Count().ToString());
                };
                string jszcm = tbx_zcm.Text.Trim();
                domainService_yh.Load(domainService_yh.GetWn_rjzcQuery()).Completed += delegate
                {
                    // The entered code is stored only if it equals the encrypted machine value; a
                    // different code still reaches the message below.
                    if (SecurityHelper.Encrypt(GlobalState.hqjqm, GlobalState.salt, GlobalState.jmmy) == jszcm)
                    {
                        try
                        {
                            // If reading the first row's Summary throws, the catch writes the code
                            // to that row and submits.
                            String sj_zcm = (from n in domainService_yh.wn_rjzcs select n).First().Summary.ToString();
                            if (sj_zcm == jszcm)
                            {
                            }
                            else
                            {
                                (from n in domainService_yh.wn_rjzcs select n).First().Summary = jszcm;
                                domainService_yh.SubmitChanges();
                            }

                        }
                        catch
                        {
                            (from n in domainService_yh.wn_rjzcs select n).First().Summary = jszcm;
                            domainService_yh.SubmitChanges();
                        }

                    }
                    // GlobalState.isrjzc is not set here; the new code is read by get_sfsyrj on
                    // the next start.
                    textblock_bgts.Text = "用户注册标识已加载成功，请重新启动程序！";

                };



            }
            catch
            {
                textblock_bgts.Text = "用户注册标识加载失败！";

            }
        }


        /// <summary>
        /// Refreshes the shared captcha from the recovery form, which also invalidates the code
        /// shown on the login form.
        /// </summary>
        private void textblock_zhsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                yzm_urlimg = picture.CreateIndentifyCode(4);
                picture.CreatImage(yzm_urlimg, image_zhyzm, 150, 30);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }


        // ********************************************************找回用户密码
        private void btn_yhzhmm_Click(object sender, RoutedEventArgs e)
        {
            // Each failed check only shows a message; a wrong captcha here does not draw a new
            // one.
            string yhm = "";
            if (tbx_zhyhm.Text.Trim() == String.Empty)
            {
                MessageBox.Show("请输入登录用户名！", "系统提示信息", MessageBoxButton.OK);
            }
            else if (textbox_zhyzm.Text.Trim() == String.Empty)
            {
                MessageBox.Show("请输入验证码！", "系统提示信息", MessageBoxButton.OK);
            }
            else if (textbox_zhyzm.Text.Trim().ToUpper() != yzm_urlimg.Trim().ToUpper())
            {
                MessageBox.Show("验证码错，请重新输入！", "系统提示信息", MessageBoxButton.OK);
            }
            else
            {
                yhm = jq.ConvertSQL(tbx_zhyhm.Text.Trim());
                try
                {
                    // Matches the user name exactly, with no trim on the stored value and no
                    // IsEnabled filter.
                    wn_yhQuery3 = from a in domainService_yh.GetWn_yhQuery()
                                  where a.UserName == yhm
                                  select a;
                    wn_yhLoadOperation3 = domainService_yh.Load(wn_yhQuery3);
                    wn_yhLoadOperation3.Completed += (s3, e3) =>
                    {
                        if (wn_yhLoadOperation3.Entities.Count() == 0)
                        {
                            MessageBox.Show("无此授权的用户！", "系统提示信息", MessageBoxButton.OK);
                            return;
                        }
                        // Binary encoding over HTTP with int.MaxValue message and buffer limits;
                        // the service's binding must use the same encoding.
                        System.ServiceModel.Channels.BinaryMessageEncodingBindingElement binding = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
                        System.ServiceModel.Channels.HttpTransportBindingElement transport = new System.ServiceModel.Channels.HttpTransportBindingElement();
                        transport.MaxReceivedMessageSize = int.MaxValue;    //传输大小修改
                        transport.MaxBufferSize = int.MaxValue;

                        System.ServiceModel.Channels.CustomBinding mybinding = new System.ServiceModel.Channels.CustomBinding(new System.ServiceModel.Channels.BindingElement[] { binding, transport });
                        mybinding.Name = "myhttpBinding";

                        // The service address is resolved relative to the URI the application was
                        // loaded from.
                        Service1Client service = new ServiceReference_wcfhs.Service1Client(mybinding, new System.ServiceModel.EndpointAddress(new Uri(Application.Current.Host.Source, "../Service1.svc")));

                        // The handler is attached before SendAsync. Success needs both no error
                        // and a true result, and the button is restored either way.
                        service.SendCompleted += (s, exz) =>
                        {
                            if (exz.Error == null && exz.Result == true)
                            {
                                MessageBox.Show("密码已发送到用户设置的邮件中，请查收！", "系统提示信息", MessageBoxButton.OK);
                                btn_yhzhmm.IsEnabled = true;
                                btn_yhzhmm.Content = "找回密码";
                            }
                            else
                            {
                                MessageBox.Show("密码发送失败！", "系统提示信息", MessageBoxButton.OK);
                                btn_yhzhmm.IsEnabled = true;
                                btn_yhzhmm.Content = "找回密码";
                            }

                        };
                        // The button stays disabled until SendCompleted fires, so the request
                        // cannot be repeated while the mail is being sent.
                        btn_yhzhmm.IsEnabled = false;
                        btn_yhzhmm.Content = "正在发送邮件......";
                        // Decrypt reverses the Encrypt used at login, with the same salt and key.
                        string yhminf_mm = jq.Decrypt(wn_yhLoadOperation3.Entities.First().Password, GlobalState.salt, GlobalState.jmmy);

                        string fs_email = "noreply@mail.example";
                        // The mail goes to the email stored on the matched account and contains
                        // the user name and the decrypted password.
                        service.SendAsync(fs_email, wn_yhLoadOperation3.Entities.First().email, "国卫健康指数管理与决策平台管理系统密码找回", "<P>您在国卫健康指数管理与决策平台管理系统中申请找回密码,  <br><br>&nbsp;您的用户名是:" + yhm + " ,密码是:" + yhminf_mm + ". <br>您也可以修改一个比较简单的密码；<br></P>", fs_email, "YOUR_SMTP_AUTH_CODE", "smtp.163.com");
                    };
                }
                catch { }


            }
        }

    }
}
