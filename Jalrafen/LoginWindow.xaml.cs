/*
 * Shows a login dialog that checks a typed user name, password and four-character image code. It
 * then queries UserAccount rows through DomainService1 and, on a match, copies the account into
 * GlobalState, increments its LoginCount, submits and closes. On construction it draws the image
 * code and calls ccbload. ccbload compares the stored registration Summary with
 * SecurityHelper.Encrypt of GlobalState.hqjqm and then calls yzflddl, which sets dlcs from the
 * account count and login total while unregistered. The fields zcqdl and dlcs are shared between
 * these asynchronous load callbacks and the login click, which refuses a matching account while
 * dlcs is true.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using Silverlight.Web;
using System.Threading;
using System.Windows.Browser;

namespace Jalrafen
{
    public partial class LoginWindow : ChildWindow
    {
        SecurityHelper jmclass;
        IndentifyCodeClass Identify;
        /// <summary>
        /// Current image code text; the login click compares the typed code with it ignoring case,
        /// and it is replaced after a wrong code or a click on the refresh text.
        /// </summary>
        string ImageCode = "";
        string pagename = "";
        private DomainService1 _DomainService1 = new DomainService1();//实例化数据库操作类DomainService1 
        string yhm = "";
        string jqm = "";
        string zsxm = "";
        string email = "";
        //本地系统上次用户名
        string sbdljlym = "";
        /// <summary>
        /// Mirrors GlobalState.isrjzc; when true, yzflddl skips the account and login-count limit
        /// and clears dlcs.
        /// </summary>
        bool zcqdl = false;
        bool dlcs = true;//未注册时是否超出用户数或登录次数限制
        string ip = "";
        Default dzy;
        /// <summary>
        /// Kept as fields so the Completed lambda in btn_yhdl_Click reads the load operation
        /// started by the latest click.
        /// </summary>
        EntityQuery<UserAccount> wn_yhQuery = null;
        LoadOperation<UserAccount> loadOp = null;

        #region 判断软件是否已注册
        /// <summary>
        /// Returns at once if GlobalState.isrjzc is already true; otherwise the result is only
        /// known inside the Completed callback, which ends by calling yzflddl, as does the catch
        /// path.
        /// </summary>
        private void ccbload()
        {
            try
            {
                zcqdl = GlobalState.isrjzc;

                if (zcqdl)
                {
                    return;
                }

                bool iszc = false;
                _DomainService1.Load(_DomainService1.GetWn_rjzcQuery()).Completed += (SS1, EE1) =>
                    {
                        // An empty registration set marks the software unregistered;
                        // FirstOrDefault below then gives null, so zcm stays null.
                        if (_DomainService1.wn_rjzcs.Count() == 0)
                        {
                            zcqdl = false;
                            GlobalState.isrjzc = false;
                        }
                        NoteRecord rjzc = _DomainService1.wn_rjzcs.FirstOrDefault();
                        string zcm = rjzc == null ? null : rjzc.Summary.Trim();

                        if (zcm == null || zcm == string.Empty)
                        {
                            iszc = false;
                            zcqdl = iszc;
                            GlobalState.isrjzc = false;
                        }
                        else
                        {
                            // Registered only when the stored code equals the encryption of
                            // GlobalState.hqjqm with the global salt and key; a non-empty mismatch
                            // changes neither flag.
                            if (zcm == SecurityHelper.Encrypt(GlobalState.hqjqm, GlobalState.salt, GlobalState.jmmy))
                            {
                                iszc = true;
                                zcqdl = iszc;
                                GlobalState.isrjzc = true;
                            }
                        }
                        yzflddl();
                    };
            }
            catch (Exception)
            {
                zcqdl = false;
                GlobalState.isrjzc = false;
                yzflddl();
            }
        }
        #endregion

        #region 判断是否可以登录处理
        /// <summary>
        /// Returns dlcs as it stands when called; the user-table load started here updates dlcs
        /// only when it completes, so a later call sees the new value. Returns true if starting the
        /// load throws.
        /// </summary>
        private bool yzflddl()
        {

            try
            {
                bool issy = false;
                if (!zcqdl)
                {
                    _DomainService1.Load(_DomainService1.GetWn_yhQuery()).Completed += (SS, EE) =>
                        {
                            // Example: 29 accounts with a LoginCount total of 1000 gives dlcs
                            // true; 29 accounts totalling 999 gives false; 30 accounts gives true
                            // whatever the total.
                            int hqdlcs = _DomainService1.wn_yhs.Sum(aa => aa.LoginCount).Value;
                            var yhsl = _DomainService1.wn_yhs.Count();
                            if (yhsl >= 30 || hqdlcs >= 1000)
                            {
                                issy = true;
                                dlcs = issy;
                            }
                            else
                            {
                                issy = false;
                                dlcs = issy;
                            }
                        };
                }
                else
                {
                    issy = false;
                    dlcs = issy;
                }
                return dlcs;
            }
            catch
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// btn_rjzc starts hidden, and the registration check runs last, after the first image code
        /// is drawn.
        /// </summary>
        public LoginWindow(Default xdzy)
        {
            InitializeComponent();
            dzy = xdzy;

            #region 系统用到的初始值
            jmclass = new SecurityHelper();

            Identify = new IndentifyCodeClass();
            btn_rjzc.Visibility = Visibility.Collapsed;
            yhm = "";
            zsxm = "";
            email = "";
            jqm = "";
            //用于获取登录的验证码
            ImageCode = Identify.CreateIndentifyCode(4);
            Identify.CreatImage(ImageCode, image_dlyzm, 150, 30);

            try
            {
                ccbload();
            }
            catch
            {
                zcqdl = false;
            }
            #endregion
        }

        #region 登陆按钮的处理
        /// <summary>
        /// Each click restarts the user-table count through yzflddl and reads dlcs before the
        /// credential query is sent.
        /// </summary>
        private void btn_yhdl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(500);
                //判断是否可以登录处理;
                dlcs = yzflddl();

                string yhm = "";
                string yhmm = "";

                #region 数据录入基本验证

                #region 验证
                if (tbx_dlyhm.Text.Trim() == string.Empty)
                {
                    MessageBox.Show(Jalrafen.fanyi._1简体中文._0, Jalrafen.fanyi._1简体中文._1, MessageBoxButton.OK);
                    return;
                }

                // Trimmed input passes through ConvertSQL before use in the query; the password is
                // trimmed too, so leading or trailing spaces are not part of it.
                yhm = jmclass.ConvertSQL(tbx_dlyhm.Text.Trim());

                if (dl_mm.Password.Trim() == string.Empty)
                {
                    MessageBox.Show(Jalrafen.fanyi._1简体中文._2, Jalrafen.fanyi._1简体中文._1, MessageBoxButton.OK);
                    return;
                }

                yhmm = jmclass.ConvertSQL(dl_mm.Password.Trim());

                // The check ignores case, so a typed "ab3x" matches "AB3X". A wrong code draws a
                // fresh four-character image so the same code cannot be tried again.
                if (textbox_dlyzm.Text.Trim() == string.Empty || textbox_dlyzm.Text.Trim().ToUpper() != ImageCode.ToUpper())
                {
                    MessageBox.Show(Jalrafen.fanyi._1简体中文._3, Jalrafen.fanyi._1简体中文._1, MessageBoxButton.OK);
                    ImageCode = Identify.CreateIndentifyCode(4);
                    Identify.CreatImage(ImageCode, image_dlyzm, 150, 30);
                    return;
                }
                #endregion
                #endregion

                textblock_bgts.Visibility = Visibility.Visible; textblock_bgts.Text = Jalrafen.fanyi._1简体中文._4;
                // The typed password is encrypted with the same salt and key and matched against
                // the stored value; only enabled accounts match.
                wn_yhQuery = _DomainService1.GetWn_yhQuery().Where(c => c.UserName.Trim() == yhm && c.Password == (SecurityHelper.Encrypt(yhmm, GlobalState.salt, GlobalState.jmmy)) && c.IsEnabled == true);
                loadOp = this._DomainService1.Load(wn_yhQuery);
                loadOp.Completed += (SS, EE) =>
                {
                    try
                    {


                        // No row means a wrong name, a wrong password or a disabled account; one
                        // message covers all three.
                        if (loadOp.Entities.Count() == 0)
                        {
                            MessageBox.Show(Jalrafen.fanyi._1简体中文._5, Jalrafen.fanyi._1简体中文._1, MessageBoxButton.OK);
                            textblock_bgts.Visibility = Visibility.Collapsed;
                            return;
                        }
                        // A matching account is still refused while dlcs is true, and the status
                        // text stays visible with the limit message.
                        if (dlcs)
                        {
                            textblock_bgts.Visibility = Visibility.Visible; textblock_bgts.Text = Jalrafen.fanyi._1简体中文._6;
                            return;
                        }

                        // Only the first row is used if several accounts match.
                        UserAccount s = loadOp.Entities.First();
                        GlobalState.email = s.email; //当前用户email
                        GlobalState.IsLogin = true; //已登陆
                        GlobalState.yhm = s.UserName;  //用户名
                        GlobalState.yhqx = s.Role;  //权限
                        GlobalState.zsxm = s.RealName; //真实姓名
                        GlobalState.ssbm = s.Code;
                        // A null LoginCount makes .Value throw, so the catch starts the count at
                        // 1; otherwise 5 becomes 6.
                        try
                        {
                            s.LoginCount = s.LoginCount.Value + 1;
                        }
                        catch
                        {
                            s.LoginCount = 1;
                        }
                        // SubmitChanges is started before Close, and its result is not waited for
                        // here.
                        this._DomainService1.SubmitChanges();
                        this.Close();
                        return;

                    }
                    catch (Exception s)
                    {
                        MessageBox.Show(Jalrafen.fanyi._1简体中文._98 + s.Message, Jalrafen.fanyi._1简体中文._104, MessageBoxButton.OKCancel);
                    }
                };

            }
            catch
            {
    
            }
        }
        #endregion

        /// <summary>
        /// Clicking the refresh text replaces ImageCode and redraws the image, so the code shown
        /// before stops matching.
        /// </summary>
        private void textblock_dlsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                ImageCode = Identify.CreateIndentifyCode(4);
                Identify.CreatImage(ImageCode, image_dlyzm, 150, 30);
            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
            }
        }

        /// <summary>
        /// Setting DialogResult closes the ChildWindow, reporting true.
        /// </summary>
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Closes the ChildWindow, reporting false.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
