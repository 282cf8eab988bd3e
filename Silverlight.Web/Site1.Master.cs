/*
 * Master page whose Page_Load does nothing. The head and ContentPlaceHolder1 fields are the
 * placeholders that content pages fill.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Silverlight.Web
{
    public class Site1 : System.Web.UI.MasterPage
    {
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder ContentPlaceHolder1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
