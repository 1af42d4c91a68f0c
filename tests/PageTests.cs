/*
 * Checks the master page and the player grid on the home page. It scrapes rows from the HTML and
 * sends the grid's own sort and page postbacks through a Browser. Players holds the names in the
 * order the grid first lists them, ten per page, so slices of it are the expected pages.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace FreezeHeaderGridview.Tests;

[Collection("site")]
public class PageTests
{
    /// <summary>
    /// The grid's unique control name, used as the postback target for its sort and page links.
    /// </summary>
    const string Grid = "ctl00$MainContent$dgvSample";

    /// <summary>
    /// Holds 28 names: page one is items 0 to 9, and page three is the last 8, items 20 to 27.
    /// </summary>
    static readonly string[] Players =
    {
        "Sample Player", "Sachin", "Shewag", "Dravid", "Ganguly", "Yuvaraj", "Gillchrist", "Megrath", "Insi", "Malik",
        "YounisKan", "Sankakara", "Malinga", "Muralitharan", "Dhoni", "Raina", "Koli", "Aswin", "B.Kumar", "Dhawan",
        "James Anderson", "Broad", "Bell", "Maxwell", "White", "Hadin", "Marsh", "Root",
    };

    /// <summary>The grid's rows, each column picked by its index.</summary>
    static IEnumerable<string> Column(Browser page, int index) =>
        Regex.Matches(page.Html, @"<tr>\s*<td>([^<]*)</td><td>([^<]*)</td><td>([^<]*)</td>").Select(m => m.Groups[index + 1].Value);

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

    [Fact]
    public async Task Home_ListsTheFirstPageUnderSortLinks()
    {
        var page = new Browser();
        await page.Open("/");
        Assert.Equal(Players[..10], Column(page, 0));
        // Each header link posts a Sort$ argument carrying that column's sort expression.
        foreach (var column in new[] { "playername", "gameFormat", "country" })
            Assert.Contains($"__doPostBack(&#39;{Grid}&#39;,&#39;Sort${column}&#39;)", page.Html);
    }

    [Fact]
    public async Task HeaderClick_SortsDescendingThenAscending()
    {
        var page = new Browser();
        await page.Open("/");
        await page.Submit(("__EVENTTARGET", Grid), ("__EVENTARGUMENT", "Sort$country"));
        // The first click on the country header sorts descending, putting SL before Sampletown,
        // Pak and India. The second click reverses the order, so Aus and Eng come first.
        Assert.Equal(new[] { "SL", "SL", "SL", "Sampletown", "Pak", "Pak", "Pak", "India", "India", "India" }, Column(page, 2));
        await page.Submit(("__EVENTTARGET", Grid), ("__EVENTARGUMENT", "Sort$country"));
        Assert.Equal(new[] { "Aus", "Aus", "Aus", "Aus", "Aus", "Aus", "Eng", "Eng", "Eng", "Eng" }, Column(page, 2));
    }

    [Fact]
    public async Task PageLink_ShowsTheLastPlayers()
    {
        var page = new Browser();
        await page.Open("/");
        // Page$3 asks the grid for its third page.
        await page.Submit(("__EVENTTARGET", Grid), ("__EVENTARGUMENT", "Page$3"));
        Assert.Equal(Players[20..], Column(page, 0));
    }
}
