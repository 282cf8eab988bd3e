/*
 * Shows and edits one encrypted value stored per machine: on first load the page finds the
 * t_base_xzgk_cjglyxggg row whose Bgbm equals this server's machine code and shows its decrypted
 * XKXM in TextBox_dlmm, and Button2_Click encrypts the box's text back into that row. Both paths
 * act only when Session["sfdl"] is set.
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
    public class AnnouncementPage : System.Web.UI.Page
    {
        /// <summary>
        /// 数据库操作
        /// </summary>
        welvabexEntities dbEnti = new welvabexEntities();

        CryptoHelper cryptoHelper = new CryptoHelper();

        protected HtmlHead Head1;
        protected HtmlForm example;
        protected Label Label1;
        protected TextBox TextBox_dlmm;
        protected Button VerifyButton;
        protected TextBox TextBox_nf;
        protected TextBox TextBox_yf;
        protected Button btn_cx;
        protected Button btn_sc;
        protected Label Label_xsgssj;
        protected GridView GridView_ggbt;
        protected TextBox TextBox_bt;
        protected HtmlTextArea content1;
        protected Button Btn_xggg;
        protected Label Label_xszt;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && Session["sfdl"] != null)
            {
                string sfzh = cryptoHelper.GetMachineCode();
                var g = (from p in dbEnti.t_base_xzgk_cjglyxggg where p.Bgbm == sfzh select p).FirstOrDefault();
                if (g != null)
                {
                    // Decrypt receives CryptoHelper.Password as its salt and CryptoHelper.salt as
                    // its key, matching Encrypt in Button2_Click; both calls must keep this order.
                    this.TextBox_dlmm.Text = cryptoHelper.Decrypt(g.XKXM, CryptoHelper.Password, CryptoHelper.salt);
                }
            }
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            //判断是否登陆
            if (Session["sfdl"] == null)
            {
                Label_xszt.Text = "请先验证身份";
                return;
            }
            string sfzh = cryptoHelper.GetMachineCode();
            var g = (from p in dbEnti.t_base_xzgk_cjglyxggg where p.Bgbm == sfzh select p).FirstOrDefault();
            if (g == null)
            {
                // Without a row for this machine the click saves nothing and shows no message.
                return;
            }
            g.XKXM = CryptoHelper.Encrypt(TextBox_dlmm.Text.ToString(), CryptoHelper.Password, CryptoHelper.salt);
            dbEnti.SaveChanges();
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
