using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace FreezeHeaderGridview.Tests;

/// <summary>
/// Starts the site with host/start.sh on port 8180, from a fresh accounts database, and stops it
/// after the tests.
/// </summary>
public sealed class Site : IDisposable
{
    public const string Root = "http://127.0.0.1:8180";
    readonly Process host;

    public Site()
    {
        var repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        File.Delete(Path.Combine(repo, "src/App_Data/aspnetdb.sqlite"));
        host = Process.Start("bash", new[] { Path.Combine(repo, "host/start.sh"), "8180" });
        using var http = new HttpClient();
        for (var wait = Stopwatch.StartNew(); wait.Elapsed.TotalMinutes < 3 && !host.HasExited; Thread.Sleep(1000))
        {
            try
            {
                if (http.GetAsync(Root + "/About.aspx").Result.IsSuccessStatusCode)
                    return;
            }
            catch (AggregateException) { }
        }
        Dispose();
        throw new TimeoutException("The site did not start.");
    }

    public void Dispose() => host.Kill(true);
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// A visitor with its own cookies, following redirects and posting a page's form as a browser does.
/// </summary>
public sealed class Browser
{
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;
    public Uri Url { get; private set; }
    public string Html { get; private set; }

    public Browser() => http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = false });

    public Task Open(string path) => Send(new HttpRequestMessage(HttpMethod.Get, Site.Root + path));

    /// <summary>
    /// Posts the page's hidden fields with the given ones, each named by the end of its control
    /// name; a button is given with its caption, a grid's link with __EVENTTARGET and __EVENTARGUMENT.
    /// </summary>
    public Task Submit(params (string Name, string Value)[] fields)
    {
        var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\"")
            .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
        var names = Regex.Matches(Html, "<input [^>]*name=\"([^\"]*)\"").Select(m => m.Groups[1].Value);
        foreach (var (name, value) in fields)
            form[names.Single(n => n == name || n.EndsWith("$" + name))] = value;
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) });
    }

    async Task Send(HttpRequestMessage request)
    {
        Url = request.RequestUri;
        var response = await http.SendAsync(request);
        while (response.Headers.Location is Uri location)
            response = await http.GetAsync(Url = new Uri(Url, location));
        Html = await response.Content.ReadAsStringAsync();
    }
}
