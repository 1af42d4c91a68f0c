using Xunit;

namespace FreezeHeaderGridview.Tests;

[Collection("site")]
public class PageTests
{
    [Fact]
    public async Task About_ComesThroughTheMasterPage()
    {
        var page = new Browser();
        await page.Open("/About.aspx");
        Assert.Contains("<h2>About</h2>", page.Html);
        Assert.Contains("href=\"Default.aspx\">Home</a>", page.Html);
        Assert.Contains("href=\"About.aspx\">About</a>", page.Html);
        Assert.Contains("href=\"Account/Login.aspx\">Log In</a>", page.Html);
    }
}
