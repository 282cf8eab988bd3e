namespace Silverlight.Web
{
    public partial class WebForm1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox TextBox_dlmm;

        protected global::System.Web.UI.WebControls.Button btn_sfrz;

        protected global::System.Web.UI.WebControls.TextBox TextBox_nf;

        protected global::System.Web.UI.WebControls.TextBox TextBox_yf;

        protected global::System.Web.UI.WebControls.Button btn_cx;

        protected global::System.Web.UI.WebControls.Button btn_sc;

        protected global::System.Web.UI.WebControls.Label Label_xsgssj;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.GridView GridView_ggbt;

        protected global::System.Web.UI.WebControls.TextBox TextBox_bt;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea content1;

        protected global::System.Web.UI.WebControls.Button Btn_xggg;

        protected global::System.Web.UI.WebControls.Label Label_xszt;
    }
}
