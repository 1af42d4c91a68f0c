/*
 * Login page whose load handler points the register link at Register.aspx and carries the incoming
 * ReturnUrl along, URL-encoded.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreezeHeaderGridview.Account
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Encoding keeps characters such as & or ? inside ReturnUrl from splitting the outer
            // query string.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}
