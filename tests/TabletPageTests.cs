/*
 * Starts the site once for the test class and checks the tablet page over HTTP. Each test signs in
 * through SignIn.aspx with its own cookies, follows the redirect to the page, and checks the
 * rendered HTML for settings, user flags, menu ids and request validation.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

/// <summary>The site as start.sh serves it, from the first test until the last.</summary>
public class Site : IDisposable
{
    public const string Address = "http://127.0.0.1:8089";
    private readonly Process host;

    public Site()
    {
        // The repository root is taken as four folders above the test output folder.
        string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        host = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "start.sh")));
        using HttpClient client = new HttpClient();
        // Polls once a second for up to three minutes and stops early if start.sh exits.
        // BadGateway counts as not ready, and any other status counts as serving.
        for (DateTime end = DateTime.Now.AddMinutes(3); DateTime.Now < end && !host.HasExited; Thread.Sleep(1000))
        {
            // Using .Result wraps connection failures in AggregateException, which is caught so
            // the loop retries.
            try
            {
                if (client.GetAsync(Address + "/").Result.StatusCode != HttpStatusCode.BadGateway)
                    return;
            }
            catch (AggregateException)
            {
            }
        }
        // A throwing constructor yields no fixture for xUnit to dispose, so the host is killed
        // here.
        Dispose();
        throw new InvalidOperationException("start.sh did not serve the site");
    }

    public void Dispose()
    {
        // Kill(true) ends the whole process tree, so processes that start.sh launched stop too.
        host.Kill(true);
        host.WaitForExit();
    }
}

public class TabletPageTests : IClassFixture<Site>
{
    private const string Page = "/Tablet/NetNetAlliedTablet.aspx?MenuId=";

    /// <summary>Signs in as user U1 of vendor V9 and follows the sign-in on to the page.</summary>
    private static Task<HttpResponseMessage> SignInAndGet(string page)
    {
        // Fresh cookies per call keep each test's session apart, and the session cookie reaches
        // the page after the redirect.
        HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        // ReturnUrl is escaped so the page's own query stays one parameter. The flag value True
        // tests that the sign-in compares flags ignoring case.
        return client.GetAsync(Site.Address + "/SignIn.aspx?UserId=U1&VendorId=V9&IsTransLevel=true&IsCipherLnkEnabled=True&ReturnUrl="
            + Uri.EscapeDataString(page));
    }

    [Fact]
    public async Task ServesThePageForTheSignedInUserMenuAndSettings()
    {
        HttpResponseMessage response = await SignInAndGet(Page + "604&SubMenuId=2");
        string html = await response.Content.ReadAsStringAsync();

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Each script must appear after the stylesheet link and after the script before it.
        int last = html.IndexOf("<link href=\"../CSS/Tablet.css\" rel=\"stylesheet\"");
        Assert.True(last > 0);
        foreach (string script in new[] { "Constants.js", "DataManager.js", "jquery-1.7.1.min.js", "scripts-min.js" })
        {
            int at = html.IndexOf("<script type=\"text/javascript\" src=\"../JS/" + script + "\"></script>");
            Assert.True(at > last, script);
            last = at;
        }
        Assert.Contains("id=\"hidCSSFileName\" type=\"hidden\" value=\"../CSS/Tablet.css\"", html);
        Assert.Contains("scrolling=\"auto\"", html);
        // The flags that were sent render as True, and IsPGLevel, which was not sent, renders as
        // False.
        Assert.Contains("if (\"True\" == \"True\"){bTransactionLevel = true;}", html);
        Assert.Contains("if ( \"False\" == \"True\"){bPGLevel = true;}", html);
        Assert.Contains("if ( \"True\" == \"True\"){bCipherLnkEnabled = true;}", html);
        Assert.Contains("var VendorId = \"V9\";", html);
        Assert.Contains("setClientId('U1');", html);
        Assert.Contains("IsAdminUser('false')", html);
        Assert.Contains("var strMenuType = 'DHTML_MENU';", html);
        Assert.Contains("ACCOUNTS_OP_LIST.includes('604-2')", html);
        Assert.Contains("</div>U1", html);
    }

    [Fact]
    public async Task AnotherMenuWithoutSubMenuIsNotScrolledNorCombinedAndItsQuoteIsEncoded()
    {
        string html = await (await SignInAndGet(Page + "60'1")).Content.ReadAsStringAsync();

        Assert.Contains("scrolling=\"no\"", html);
        Assert.Contains("ACCOUNTS_OP_LIST.includes('60\\u00271') == true  || (ACCOUNTS_PG_APPENDCODE_LIST", html);
    }

    [Fact]
    public async Task MarkupInTheMenuIsRefused()
    {
        // Request validation refuses the angle brackets, so the page answers 500.
        HttpResponseMessage response = await SignInAndGet(Page + "<b>");

        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        Assert.Contains("HttpRequestValidationException", await response.Content.ReadAsStringAsync());
    }
}
