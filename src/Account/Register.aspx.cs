/*
 * Registration page that signs in a newly created user and sends them on to a return address.
 * Page_Load hands a query-string ReturnUrl to the wizard only if IsLocalUrl accepts it.
 * RegisterUser_CreatedUser then sets a session forms-auth cookie, checks the URL again and falls
 * back to the site root.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

namespace FreezeHeaderGridview.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        /// <summary>
        /// Accepts only app-relative paths such as "/x" or "~/x"; it rejects null, empty, "//host"
        /// and "/\host", which browsers read as another host.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            if (url[0] == '/')
            {
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            }
            return url.Length > 1 && url[0] == '~' && url[1] == '/';
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            // Checked again because ContinueDestinationPageUrl may be null or may have been set
            // elsewhere; "~/" resolves to the application root.
            if (!IsLocalUrl(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
