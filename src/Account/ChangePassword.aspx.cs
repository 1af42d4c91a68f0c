/*
 * Page class for the password-change form; its empty load handler leaves all behavior to the
 * ChangeUserPassword control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FreezeHeaderGridview.Account
{
    public partial class ChangePassword : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
