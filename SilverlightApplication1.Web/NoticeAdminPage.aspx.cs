/*
 * Lets an administrator post announcements. The authentication button checks a password against
 * the Users row named "admin", sets a session flag and keeps that user's details in view state.
 * The send button refuses to run until that flag is set, then saves a new Announcement with the
 * title, the content and the current time. Both handlers share one entity context and one
 * CryptoHelper created for each page instance, and they report results and errors through labels.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Silverlight.Web;

namespace SilverlightApplication1.Web
{
    public partial class NoticeAdminPage : System.Web.UI.Page
    {
        //定义变量
        Silverlight.Web.welvabexEntities wanerxuexiao = new Silverlight.Web.welvabexEntities();
        /// <summary>
        /// Used here only for ConvertSQL, since Encrypt is called statically.
        /// </summary>
        CryptoHelper cryptoHelper = new CryptoHelper();
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 点击按钮发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {
            //过滤标题中sql非法字符
            string biaoti = "";
            string neirong = "";
            //判断是否登陆
            if (Session["sfdl"]==null)
            {
                // Sending is refused until btn_sfrz_Click has set the session flag.
                Label_xsgssj.Text = "请先验证身份";
                return;
            }
            //非空验证
            if (TextBox1.Text == string.Empty)
            {
                Label_czjg.Text = "标题不能为空！";
                return;
            }
            //sql语句过滤
            biaoti = cryptoHelper.ConvertSQL(TextBox1.Text.Trim());
            // Only the title goes through ConvertSQL; the content is stored exactly as posted.
            if (content1.Value == string.Empty)
            {
                Label_czjg.Text = "内容不能为空！";
                return;
            }
            else
            {
                neirong = content1.Value;
            }
            //插入内容数据到公告表
            try
            {
                Announcement wanerxtgg = new Announcement();
                // This is the joined user string built at authentication, carried across postbacks
                // of this page in view state.
                wanerxtgg.fbyh = (string)(this.ViewState["yhm"]);
                wanerxtgg.ggbt = biaoti;
                wanerxtgg.ggnr = neirong;
                wanerxtgg.kssj = System.DateTime.Now;
                wanerxuexiao.Announcements.AddObject(wanerxtgg);
                wanerxuexiao.SaveChanges();
                Label_czjg.Text = "信息发布成功";
                TextBox1.Text = "";
                // Clearing the fields after a save keeps a repeated click from posting the same
                // notice again.
                content1.Value = "";
            }
            catch (Exception e2)
            {
                // A failed save leaves the inputs filled and shows the exception text.
                Label_czjg.Text = e2.Message;
            }
        }

        /// <summary>
        /// 身份认证操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_sfrz_Click(object sender, EventArgs e)
        {
            //对用户登陆进行验证

            try
            {
                //非空验证
                if (TextBox_dlmm.Text.Trim() == string.Empty)
                {
                    Label_xsgssj.Text = "登陆密码不能为空";
                    return;
                }
                //sql语句过滤
                string password = cryptoHelper.ConvertSQL(TextBox_dlmm.Text.Trim());
                string mmpd;
                // The stored mm must equal the encrypted form of the filtered, trimmed password,
                // because only the encrypted values are compared.
                mmpd = CryptoHelper.Encrypt(password, CryptoHelper.salt, CryptoHelper.Password);
                IQueryable<Silverlight.Web.User> admins;
                 admins = from u in wanerxuexiao.Users
                      where
                      (u.yhm == "admin" && u.mm == mmpd)
                      select u;
                if (admins.Count() > 0)
                {
                    
                    Label_xsgssj.Text = "认证成功";
                    this.Session["sfdl"] = true;
                    // Each First() call reruns the query; for example, fields "admin", "A", "1"
                    // and "B" give "admin—A—1—B".
                    this.ViewState["yhm"]=admins.First().yhm+"—"+admins.First().zsxm+"—"+admins.First().qx+"—"+admins.First().bm;
                }
                else
                {
                    Label_xsgssj.Text = "认证失败";
                    // A failed attempt also revokes an earlier success in this session.
                    this.Session["sfdl"] = null;
                    this.ViewState["yhm"]=null;
                }
            }
            catch (Exception e2)
            {
                Label_xsgssj.Text = e2.Message;
            }
        }
    }
}
