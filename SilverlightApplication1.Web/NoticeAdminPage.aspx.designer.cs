namespace SilverlightApplication1.Web
{
    public partial class NoticeAdminPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm example;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox TextBox_dlmm;
        protected global::System.Web.UI.WebControls.Button btn_sfrz;
        protected global::System.Web.UI.WebControls.Label Label_xsgssj;
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea content1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Label Label_czjg;
    }
}
