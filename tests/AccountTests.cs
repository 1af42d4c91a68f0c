/*
 * Drives the account pages through a Browser against the shared running site, checking
 * registration, sign-in, sign-out and password change by the HTML and URL each visit ends on.
 * Register and LogIn build the form posts. Submit fills fields from the page loaded last, so each
 * helper depends on the page opened just before it. All tests share one accounts database, so each
 * uses its own user name unless a name clash is the point.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FreezeHeaderGridview.Tests;

/// <summary>
/// Joins the collection that shares one Site fixture, so the site starts once and its accounts
/// persist across these tests.
/// </summary>
[Collection("site")]
public class AccountTests
{
    /// <summary>
    /// Returns a fresh visitor left on the page the registration sent it to. Every account gets
    /// password secret1, and a new GUID address keeps each e-mail unique.
    /// </summary>
    static async Task<Browser> Register(string user, string returnUrl = "/")
    {
        var visitor = new Browser();
        await visitor.Open("/Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl));
        await visitor.Submit(("UserName", user), ("Password", "secret1"), ("ConfirmPassword", "secret1"),
            ("Email", Guid.NewGuid() + "@example.com"), ("StepNextButtonButton", "Create User"));
        return visitor;
    }

    /// <summary>
    /// Posts the login form of whatever page the visitor has open, so a login page must be loaded
    /// first.
    /// </summary>
    static Task LogIn(Browser visitor, string user, string password) =>
        visitor.Submit(("UserName", user), ("Password", password), ("LoginButton", "Log In"));

    [Fact]
    public async Task Register_SignsInAndGoesOnlyToALocalReturnUrl()
    {
        var visitor = await Register("ann", "/About.aspx");
        Assert.Equal(Site.Root + "/About.aspx", visitor.Url.ToString());
        Assert.Contains("Welcome <span>ann</span>!", visitor.Html);

        // A protocol-relative ReturnUrl points at another host, so the site is expected to fall
        // back to its root.
        visitor = await Register("bob", "//example.com");
        Assert.Equal(Site.Root + "/", visitor.Url.ToString());
    }

    [Fact]
    public async Task Register_RefusesATakenName()
    {
        await Register("cid");
        // The second registration with the same name should stay on the register page and show an
        // error.
        var visitor = await Register("cid");
        Assert.Equal("/Account/Register.aspx", visitor.Url.AbsolutePath);
        Assert.Contains("Please enter a different user name.", visitor.Html);
    }

    [Fact]
    public async Task LogIn_ChecksThePasswordAndGoesToTheReturnUrl()
    {
        await Register("dee");
        var visitor = new Browser();
        await visitor.Open("/Account/Login.aspx?ReturnUrl=%2fAbout.aspx");
        // The login page passes its ReturnUrl on to its register link.
        Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAbout.aspx\"", visitor.Html);

        await LogIn(visitor, "dee", "wrong1");
        Assert.Contains("Your login attempt was not successful.", visitor.Html);
        // No cookie whose name ends in AUTH means no sign-in was issued after the wrong password.
        Assert.DoesNotContain(visitor.Cookies.GetAllCookies(), cookie => cookie.Name.EndsWith("AUTH"));

        await LogIn(visitor, "dee", "secret1");
        Assert.Equal("/About.aspx", visitor.Url.AbsolutePath);
        Assert.Contains("Welcome <span>dee</span>!", visitor.Html);
    }

    [Fact]
    public async Task LogOut_EndsTheSignIn()
    {
        var visitor = await Register("eve");
        // The sign-out link posts back through __doPostBack with HTML-encoded quotes, so the
        // capture takes the control's target up to the next &#39;.
        var logOut = Regex.Match(visitor.Html, @"__doPostBack\(&#39;(ctl00\$HeadLoginView[^&]*)").Groups[1].Value;
        await visitor.Submit(("__EVENTTARGET", logOut));
        await visitor.Open("/About.aspx");
        Assert.DoesNotContain("Welcome", visitor.Html);
        Assert.Contains(">Log In</a>", visitor.Html);
    }

    [Fact]
    public async Task ChangePassword_NeedsASignInAndTakesTheNewPassword()
    {
        var visitor = new Browser();
        await visitor.Open("/Account/ChangePassword.aspx");
        // An anonymous visitor is redirected to the login page.
        Assert.Equal("/Account/Login.aspx", visitor.Url.AbsolutePath);

        visitor = await Register("fay");
        await visitor.Open("/Account/ChangePassword.aspx");
        await visitor.Submit(("CurrentPassword", "secret1"), ("NewPassword", "secret2"), ("ConfirmNewPassword", "secret2"),
            ("ChangePasswordPushButton", "Change Password"));
        // The second post uses the Continue button that the page shows after the first post.
        await visitor.Submit(("ContinuePushButton", "Continue"));
        Assert.Equal("/Account/ChangePasswordSuccess.aspx", visitor.Url.AbsolutePath);

        // A new visitor starts with no cookies, so this login shows that the stored password
        // changed.
        visitor = new Browser();
        await visitor.Open("/Account/Login.aspx");
        await LogIn(visitor, "fay", "secret2");
        Assert.Contains("Welcome <span>fay</span>!", visitor.Html);
    }
}
