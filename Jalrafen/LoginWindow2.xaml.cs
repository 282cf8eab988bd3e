/*
 * Login dialog that shows a four-character captcha and checks whether the software is registered.
 * If it is not, it also checks whether the trial limits on account count or total logins are
 * reached, then loads an enabled account matching the entered name and encrypted password. The
 * constructor calls CheckZC, whose load callback sets isrjzc and GlobalState.isrjzc and then calls
 * CheckUserCount, which loads all accounts and sets isGoon. The login button validates the inputs
 * and captcha and starts the account load. OnLoginLoaded refuses entry while isGoon is true;
 * otherwise it copies the account into GlobalState, increments LoginCount, submits and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Web;
using System.Linq;
using System.Windows.Browser;
using System.Threading;
using System.ServiceModel.DomainServices.Client;


namespace Jalrafen
{
    /// <summary>
    /// 程序登陆模块
    /// </summary>
    public partial class LoginWindow2 : ChildWindow
    {
        #region 定义变量
        SecurityHelper jmsfjy=new SecurityHelper();
        IndentifyCodeClass yzmsc = new IndentifyCodeClass();
        /// <summary>
        /// Current captcha text, replaced whenever a new image is drawn and compared
        /// case-insensitively at login.
        /// </summary>
        string dlyzm = "";
        string zydz = "";    
        /// <summary>
        /// One domain context serves every load and the final SubmitChanges, so the LoginCount
        /// change made in OnLoginLoaded is on an entity this context tracks.
        /// </summary>
        DomainService1 dmsflg = new DomainService1();
        string sjly = "";
        string ymdz = "";
        string gjz = "";
        string Version = "";
        string zcxx = "";

        /// <summary>
        /// True once the stored registration summary matches the encrypted machine code; when true
        /// the trial limits are not checked.
        /// </summary>
        bool isrjzc = false;
        string str_iscount = "";

        /// <summary>
        /// True means the trial limit is reached, and OnLoginLoaded refuses login while it is true;
        /// it starts true.
        /// </summary>
        bool isGoon = true;

        Default sfgj = null;
        /// <summary>
        /// Held as fields so OnLoginLoaded can read the entities of the load started by the login
        /// button.
        /// </summary>
        EntityQuery<UserAccount> userQuery = null;
        LoadOperation<UserAccount> userLoad = null;
        #endregion
        public LoginWindow2(Default xdzy)
        {
            InitializeComponent();

            sfgj = xdzy;
            btn_rjzc.Visibility = Visibility.Collapsed;
            // Draws a four-character code into a 150 by 30 image.
            dlyzm = yzmsc.CreateIndentifyCode(4);
            yzmsc.CreatImage(dlyzm, image_dlyzm, 150, 30);
            try
            {
                CheckZC();
            }
            catch 
            {
                isrjzc = false;
            }


        }
        #region  检测是否已经注册
        private void CheckZC()
        {
             try
            {
                // A registration already confirmed in GlobalState skips the server lookup.
                isrjzc = GlobalState.isrjzc;
                if (isrjzc == true)
                {
                    return;
                }
                bool iszc = false;
                // The handler runs asynchronously, after the constructor has returned.
                dmsflg.Load<NoteRecord>(dmsflg.GetWn_rjzcQuery()).Completed += (SS1, EE1) =>
                {
                    if (dmsflg.wn_rjzcs.Count() == 0) //如果没有软件注册
                    {
                        isrjzc = false;
                        GlobalState.isrjzc = false;
                        CheckUserCount();
                        return;
                    }
                    // Only the first record's Summary is used; a non-empty value counts as
                    // registered only when it equals Encrypt(hqjqm, salt, jmmy), and any other
                    // value leaves isrjzc false.
                    string str_flg = dmsflg.wn_rjzcs.First().Summary.Trim();
                    if (str_flg == null || str_flg == string.Empty)
                    {
                        iszc = false;
                        isrjzc = iszc;
                        GlobalState.isrjzc = false;
                        
                    }
                    else
                    {
                        if (str_flg == SecurityHelper.Encrypt(GlobalState.hqjqm, GlobalState.salt, GlobalState.jmmy))
                        {
                            iszc = true;
                            isrjzc = iszc;
                            GlobalState.isrjzc = true;
                        }                   
                    }
                    // Both the empty and the non-empty summary branches end by checking the user
                    // counts.
                    CheckUserCount();
                    
                };
            }
            catch (Exception e0)
            {
                isrjzc = false;
                GlobalState.isrjzc = false;
                CheckUserCount();
            }
        }
        #endregion
        #region   检测用户的数量

        /// <summary>
        /// Returns isGoon as it stands at the moment of the call; for unregistered software the
        /// load handler updates isGoon later, when the accounts arrive.
        /// </summary>
        private bool CheckUserCount()
        {
            try
            {
                bool issy = false;
                if (!isrjzc)
                {
                    dmsflg.Load<UserAccount>(dmsflg.GetWn_yhQuery()).Completed += (SS, EE) =>
                    {
                        // Sums LoginCount over all accounts; Sum over nullable ints skips nulls.
                        int hqdlcs = dmsflg.wn_yhs.Sum(aa => aa.LoginCount).Value;
                        int yhsl = dmsflg.wn_yhs.Count();
                        // Either limit alone is enough: 30 accounts with 5 logins, or 2 accounts
                        // with 1000 logins, both set isGoon true.
                        if (yhsl >= 30 || hqdlcs >= 1000)
                        {                       
                            issy = true;
                            isGoon = issy;
                        }
                        else
                        {
                            issy = false;
                            isGoon = issy;
                        }
                    };
                }
                else
                {
                    // Registered software has no trial limit.
                    issy = false;
                    isGoon = issy;
                }

                return isGoon;
               
            }
            catch
            {
                // On an exception it returns true, which callers read as the limit being reached.
                return true;
            }
             
        }
        #endregion


        #region  修改登陆验证码
        private void textblock_dlsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Clicking the text draws a fresh code and image.
                dlyzm = yzmsc.CreateIndentifyCode(4);
            yzmsc.CreatImage(dlyzm, image_dlyzm, 150, 30);
            }
            catch(Exception e1)
            {
                MessageBox.Show(e1.Message);
            }

        }
        #endregion
        #region  登陆程序成功执行的方法
        private void btn_yhdl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Thread.Sleep(500); //线程挂起一段时间
                isGoon = CheckUserCount();

                string yhm = "";
                string yhmm = "";
                if (tbx_dlyhm.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("用户名不能为空!", "提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    // The user name and the password both pass through ConvertSQL before they are
                    // used in the query.
                    yhm = jmsfjy.ConvertSQL(tbx_dlyhm.Text.Trim());
                   
                }

                if (dl_mm.Password.Trim() == string.Empty)
                {
                    MessageBox.Show("密码不能为空!", "提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    yhmm = jmsfjy.ConvertSQL(dl_mm.Password.Trim());                  
                }


                // The comparison ignores case, so "ab3k" matches "AB3K"; a wrong entry draws a new
                // code, so each code allows one attempt.
                if (textbox_dlyzm.Text.Trim() == string.Empty || textbox_dlyzm.Text.Trim().ToUpper() != dlyzm.ToUpper())
                {
                    MessageBox.Show("验证码不能为空或者输入错误!", "提示", MessageBoxButton.OK);
                    dlyzm = yzmsc.CreateIndentifyCode(4);
                    yzmsc.CreatImage(dlyzm, image_dlyzm, 150, 30);
                    return;
                }
                textblock_bgts.Visibility = Visibility.Visible;
                textblock_bgts.Text = "程序正在运行，请等待！";



                // Filters on trimmed UserName, on the password encrypted with the same salt and
                // key, and on IsEnabled, so only a matching enabled account is loaded.
                userQuery = dmsflg.GetWn_yhQuery().Where(aa => aa.UserName.Trim() == yhm && aa.Password == SecurityHelper.Encrypt(yhmm, GlobalState.salt, GlobalState.jmmy) && aa.IsEnabled == true);


                userLoad = dmsflg.Load<UserAccount>(userQuery);
                userLoad.Completed += new EventHandler(OnLoginLoaded);

            }
            catch
            {
            }
        }
        #endregion

        #region   关闭窗口的事件
        private void ChildWindow_OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }

        private void ChildWindow_CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        #endregion
        /// <summary>
        /// 登陆认证成功执行的程序
        /// </summary>
        private void OnLoginLoaded(object sender, EventArgs e)
        {
            try
            {
                // No match means wrong credentials, so the status text is hidden and login stops.
                if (userLoad.Entities.Count() == 0)
                {
                    MessageBox.Show("用户 名或者密码错误！请重试！", "提示", MessageBoxButton.OK);
                    textblock_bgts.Visibility = Visibility.Collapsed;
                    return;
                }
                // Checked only after the credentials matched, so a correct login is still refused
                // while the trial limit flag is set.
                if (isGoon)
                {
                    textblock_bgts.Visibility = Visibility.Visible;
                    textblock_bgts.Text = "试用户数超额程序已经关闭！";
                    return;
                }
                UserAccount wn = userLoad.Entities.First();
                GlobalState.email = wn.email;
                GlobalState.IsLogin = true;
                GlobalState.yhm = wn.UserName;
                GlobalState.yhqx = wn.Role;
                GlobalState.zsxm = wn.RealName;
                GlobalState.ssbm = wn.Code;
                // LoginCount is nullable; reading Value on null throws, and the catch then starts
                // the count at 1.
                try
                {
                    wn.LoginCount = wn.LoginCount.Value + 1;
                }
                catch
                {
                    wn.LoginCount = 1;
                }
                // Saves the new LoginCount, which counts toward the 1000-login trial total.
                dmsflg.SubmitChanges();
                this.Close();
            }
            catch (Exception e2)
            {
                MessageBox.Show("出现错误：" + e2.Message, "提示", MessageBoxButton.OKCancel);
            }
        }

    }
}
