/*
 * Serves an announcement admin page. A typed password is passed through CryptoHelper.ConvertSQL
 * and CryptoHelper.Encrypt and compared with the stored value of the user row named "admin"; a
 * match sets Session["SF_rz"], which Page_Load and the query, select, edit and delete handlers
 * check before acting. GetData loads announcements whose kssj falls in the year and month typed in
 * TextBox_nf and TextBox_yf, newest first, and each place that binds GridView_ggbt then shortens
 * column 1 through SubStr. Selecting a row stores its ID in ViewState["BH_ID"] and fills the title
 * and content fields, and the delete and edit buttons read that ID back, so a row must be selected
 * on an earlier postback. Messages, including caught exception text, all go to Label_xsgssj.
 */
using System;

using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace Silverlight.Web
{
    public partial class WebForm1 : System.Web.UI.Page
    {

        /// <summary>
        /// ASP.NET creates a new page object for each request, so every request gets its own entity
        /// context.
        /// </summary>
        welvabexEntities model = new welvabexEntities();
        CryptoHelper cryptoHelper = new CryptoHelper();
        
        /// <summary>
        /// Runs on every request, postbacks included, and before any button click handler, so once
        /// logged in the grid is rebound from the year and month boxes each time; without the
        /// session flag nothing is bound.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["SF_rz"] == null)
            {
                return;
            }

            GridView_ggbt.DataSource = GetData(TextBox_nf.Text, TextBox_yf.Text);
            GridView_ggbt.DataBind();

            // Column 1 is cut after binding, so the grid shows at most 11 characters plus "..."
            // while the bound objects keep the full title.
            for (int i = 0; i <= GridView_ggbt.Rows.Count - 1; i++)
            {
                 String strGGBT = GridView_ggbt.Rows[i].Cells[1].Text;
                GridView_ggbt.Rows[i].Cells[1].Text = SubStr(strGGBT,11);

                
            }
        }

        /// <summary>
        /// 根据年月查询
        /// </summary>
        /// <param name="nf">年份(如2013)</param>
        /// <param name="yf">月份(如6)</param>
        IQueryable<Announcement> GetData(String nf, String yf)
        {
            try
            {
                int hqnf, hqyf;
                

                // An empty year or month returns null, which binds the grid to no rows; a
                // non-numeric value makes int.Parse throw, and the catch shows its message and
                // also returns null.
                if (nf == String.Empty || yf == String.Empty)
                {
                    return null;
                }

                hqnf=int.Parse(nf);

                hqyf=int.Parse(yf);

                // kssj is nullable and only its year and month are compared, so 2013 and 6 match
                // any start time in June 2013. The query is deferred and runs again on each Count
                // call and on binding.
                var query = from c in model.Announcements
                            where c.kssj.Value.Year == hqnf && c.kssj.Value.Month == hqyf
                            select c;

                 var  gg = from c in query
                          orderby c.kssj descending
                          select c;

                // The count message is written only when at least one announcement matches.
                if (gg.Count() > 0)
                {
                    Label_xsgssj.Text = "一共有" + gg.Count().ToString() + "条公告";
                    return gg;
                }

                return null;
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 登录系统
        /// </summary>
        protected void btn_sfrz_Click(object sender, EventArgs e)
        {

            try
            {
                if (TextBox_dlmm.Text.Trim() == String.Empty)
                {
                    Label_xsgssj.Text = "登录密码不能为空！";

                    return;
                }

                // The trimmed password passes through ConvertSQL and then Encrypt with
                // CryptoHelper.salt and CryptoHelper.Password, and the result is compared with the
                // mm column as is, so stored values must come from the same two steps.
                String password = cryptoHelper.ConvertSQL(TextBox_dlmm.Text.Trim());
                String mmpd = CryptoHelper.Encrypt(password, CryptoHelper.salt, CryptoHelper.Password);

                var query1 = from c in model.Users
                             where c.yhm == "admin"
                             where c.mm == mmpd
                             select c;
                if (query1.Count() > 0)
                {
                    Label_xsgssj.Text = "登录成功！";
                    // This flag is what Page_Load and the other handlers test; a failed attempt
                    // sets it back to null, ending an earlier login.
                    Session["SF_rz"] = true;
                    // After login the boxes default to the current year and month, so the grid
                    // opens on this month's announcements.
                    TextBox_nf.Text = DateTime.Now.Year.ToString();
                    TextBox_yf.Text = DateTime.Now.Month.ToString();

                    GridView_ggbt.DataSource = GetData(TextBox_nf.Text, TextBox_yf.Text);
                    GridView_ggbt.DataBind();

                    for (int i = 0; i <= GridView_ggbt.Rows.Count - 1; i++)
                    {
                        string strGGBT = GridView_ggbt.Rows[i].Cells[1].Text;
                        GridView_ggbt.Rows[i].Cells[1].Text = SubStr(strGGBT,11);
                    }

                }
                else
                {
                    Label_xsgssj.Text = "登录失败！";
                    Session["SF_rz"] = null;
                }
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = ex.Message;
            }
        }

        public string SubStr(string sString, int nLeng)
        {
            // Strings of length nLeng or less come back unchanged; longer ones keep the first
            // nLeng characters plus "...", so with nLeng 11 a 15-character title becomes 14
            // characters.
            if (sString.Length <= nLeng)
            {
                return sString;
            }
            string sNewStr = sString.Substring(0, nLeng);
            sNewStr = sNewStr + "...";
            return sNewStr;
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        protected void btn_cx_Click(object sender, EventArgs e)
        {

            try
            {
                if (Session["SF_rz"] == null)
                {
                    Label_xsgssj.Text = "请登录后再进行查询";
                    return;
                }

                if (TextBox_nf.Text.Trim() == String.Empty || TextBox_yf.Text.Trim() == String.Empty)
                {
                    Label_xsgssj.Text = "查询年月不能为空！";
                    return;
                }

                // Page_Load has already bound the grid on this postback with the untrimmed box
                // values; this binding replaces it with the trimmed ones.
                GridView_ggbt.DataSource = GetData(TextBox_nf.Text.Trim(), TextBox_yf.Text.Trim());
                GridView_ggbt.DataBind();

                 for (int i = 0; i <= GridView_ggbt.Rows.Count - 1; i++)
                {
                    string strGGBT = GridView_ggbt.Rows[i].Cells[1].Text;
                    GridView_ggbt.Rows[i].Cells[1].Text = SubStr(strGGBT, 11);
                }
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = ex.Message;
            }
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        protected void btn_sc_Click(object sender, EventArgs e)
        {

            try
            {
                if (Session["SF_rz"] == null)
                {
                    Label_xsgssj.Text = "请登录后再进行查询";
                    return;
                }

                // BH_ID is written only by GridView_ggbt_SelectedIndexChanging, so a row must have
                // been selected on an earlier postback.
                if (ViewState["BH_ID"] == null)
                {
                    Label_xsgssj.Text = "请选择需删除的公告";
                    return;
                }

                long bh = (long)ViewState["BH_ID"];   

                var query = from c in model.Announcements
                            where c.ID == bh
                            select c;

                if (query.Count() > 0)
                {
                    //执行删除
                    model.Announcements.DeleteObject(query.First());
                    // btn_cx_Click is called directly with null arguments to rebind the grid; it
                    // writes Label_xsgssj, so the success text is set after it returns.
                    model.SaveChanges();
                    btn_cx_Click(null, null);
                    Label_xsgssj.Text = "删除成功！";


                    // Clearing the stored ID, the edit fields and the grid selection means a
                    // second delete click reports that no row is chosen.
                    ViewState["BH_ID"] = null;
                    TextBox_bt.Text = "";
                    content1.Value = "";
                    GridView_ggbt.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = "修改失败！"+ex.Message;
            }
        }

        /// <summary>
        /// 点击GridView_ggbt组件的翻页按钮时发生
        /// </summary>
        protected void GridView_ggbt_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Only the page index changes before DataBind; the grid reuses the DataSource set
                // earlier in this request, which Page_Load assigns when the session flag is
                // present.
                GridView_ggbt.PageIndex = e.NewPageIndex;
                GridView_ggbt.DataBind();
                for (int i = 0; i <= GridView_ggbt.Rows.Count - 1; i++)
                {
                    string strGGBT = GridView_ggbt.Rows[i].Cells[1].Text;
                    GridView_ggbt.Rows[i].Cells[1].Text = SubStr(strGGBT, 11);

                }
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = ex.Message;
            }
        }

        /// <summary>
        ///  当行被选取时发生
        /// </summary>
        protected void GridView_ggbt_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            try
            {
                if (Session["SF_rz"] == null)
                {
                    Label_xsgssj.Text = "请登录后再进行查询";
                    return;
                }

                // The key of the row about to be selected is cast to long; any exception here, a
                // failed cast included, is caught below and clears BH_ID without a message.
                long bh = (long)GridView_ggbt.DataKeys[e.NewSelectedIndex].Value;
                // The ID is stored before the lookup, so it stays set even when no announcement
                // matches.
                ViewState["BH_ID"] = bh;

                var query = from c in model.Announcements
                            where c.ID == bh
                            select c;

                if (query.Count() > 0)
                {
                    // ToLongDateString formats the date with the server's current culture.
                    Label_xsgssj.Text = "开始时间：" + query.First().kssj.Value.ToLongDateString();
                    content1.Value = query.First().ggnr;
                    TextBox_bt.Text = query.First().ggbt;
                }
            }
            catch
            {
                ViewState["BH_ID"] = null;
            }
        }

        /// <summary>
        /// 修改公告按钮
        /// </summary>
        protected void Btn_xggg_Click(object sender, EventArgs e)
        {
            try
            {
                string biaoti = "",neirong="";
                if (Session["SF_rz"] == null)
                {
                    Label_xsgssj.Text = "请登录后再进行查询";
                    return;
                }

                if (TextBox_bt.Text == String.Empty)
                {
                    Label_xsgssj.Text = "公告标题不能为空";
                    return;
                }

                // The title goes through ConvertSQL, while the content in neirong is stored as
                // entered.
                biaoti = cryptoHelper.ConvertSQL(TextBox_bt.Text.Trim());

                if (content1.Value == String.Empty)
                {
                    Label_xsgssj.Text = "公告内容不能为空";
                    return;
                }
                // The content is taken as entered, without the ConvertSQL step applied to the
                // title.
                neirong = content1.Value;


                // An edit needs the same stored ID as a delete, set by selecting a row.
                if (ViewState["BH_ID"] == null)
                    {
                        Label_xsgssj.Text = "请选择需删除的公告";
                        return;
                    }

                    long bh = (long)ViewState["BH_ID"];

                    var query = from c in model.Announcements
                                where c.ID == bh
                                select c;

                    if (query.Count() > 0)
                    {
                        
                            // Each First() call queries again, but the context returns the same
                            // tracked object, so all three changes are saved together. Resetting
                            // kssj to now moves the announcement into the current month, so it
                            // leaves a grid showing an earlier month.
                            query.First().kssj = DateTime.Now;
                            query.First().ggbt = biaoti;
                            query.First().ggnr = neirong;
                       
                        model.SaveChanges();
                        Label_xsgssj.Text = "修改成功！";
                    }                
            }
            catch (Exception ex)
            {
                Label_xsgssj.Text = "修改失败！" + ex.Message;
            }
        }

    }
}
