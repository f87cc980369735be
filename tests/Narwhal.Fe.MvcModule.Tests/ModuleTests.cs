/*
 * Integration tests that start the real Program and sign users in through the X-User header.
 * Redirects and cookie handling are turned off, so each test reads status codes, Location and
 * Set-Cookie itself and passes cookies back as raw headers. They check the application and
 * language switch endpoints and the HTML rendered on the start page.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Narwhal.Fe.MvcModule.Tests;

/// <summary>
/// Runs the real Program and requests its routes and start page as a browser would.
/// </summary>
public class ModuleTests : IClassFixture<WebApplicationFactory<Program>>
{
    /// <summary>
    /// The tests only need this value echoed back in the cookie and redirect.
    /// </summary>
    private const string Crm = "aaaaaaaa-0000-0000-0000-000000000001";
    private readonly HttpClient _client;

    public ModuleTests(WebApplicationFactory<Program> factory)
    {
        // Without these options the client would follow the 302 and keep cookies, hiding the
        // Location and Set-Cookie headers under test.
        _client = factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, HandleCookies = false });
    }

    /// <summary>
    /// Every header is optional. X-User selects the signed-in user, while Cookie and Referer are
    /// sent verbatim.
    /// </summary>
    private Task<HttpResponseMessage> Send(string url, string user = null, string cookie = null, string referer = null)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        if (user != null) request.Headers.Add("X-User", user);
        if (cookie != null) request.Headers.Add("Cookie", cookie);
        if (referer != null) request.Headers.Add("Referer", referer);
        return _client.SendAsync(request);
    }

    private async Task<string> Page(string url, string user = null, string cookie = null) =>
        await (await Send(url, user, cookie)).Content.ReadAsStringAsync();

    [Fact]
    public async Task ChangeApplication_WritesCookieAndRedirectsLocally()
    {
        var response = await Send($"/api/application?applicationId={Crm}&returnUrl=/next");
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal("/next", response.Headers.Location!.OriginalString);
        var cookie = Assert.Single(response.Headers.GetValues("Set-Cookie"));
        // The RFC 1123 form begins with weekday, day, month and year in 16 characters, so only the
        // date of the one-year expiry is compared and the clock time is ignored.
        Assert.StartsWith($"X-ApplicationId={Crm}; expires={DateTime.UtcNow.AddYears(1).ToString("R")[..16]}", cookie);

        // With no returnUrl, the Referer's path is the target, with its host and query dropped.
        response = await Send($"/api/application?applicationId={Crm}", referer: "http://localhost/reports/list?page=2");
        Assert.Equal("/reports/list", response.Headers.Location!.OriginalString);
        response = await Send($"/api/application?applicationId={Crm}&returnUrl=/");
        Assert.Equal("/", response.Headers.Location!.OriginalString);
        // A returnUrl pointing to another host is expected to fail with a 500 instead of
        // redirecting.
        response = await Send($"/api/application?applicationId={Crm}&returnUrl=http://example.com/");
        Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
    }

    [Fact]
    public async Task ChangeLanguage_WritesBothCookiesAndRedirects()
    {
        // With neither returnUrl nor Referer, the redirect goes to the root.
        var response = await Send("/api/language?culture=fi");
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        Assert.Equal("/", response.Headers.Location!.OriginalString);
        var cookies = response.Headers.GetValues("Set-Cookie").ToList();
        Assert.Contains(cookies, x => x.StartsWith("Culture=fi;"));
        // Besides the plain Culture cookie, the framework cookie carries "c=fi|uic=fi" in
        // URL-encoded form.
        Assert.Contains(cookies, x => x.StartsWith(".AspNetCore.Culture=c%3Dfi%7Cuic%3Dfi;"));

        response = await Send("/api/language?culture=de&returnUrl=/settings");
        Assert.Equal("/settings", response.Headers.Location!.OriginalString);
    }

    [Fact]
    public async Task Header_ShowsSignedInUserOrGuest()
    {
        Assert.Contains("<span class=\"user\">alice</span>", await Page("/", "alice"));
        // An unknown user gets no ticket from the header handler, so GetCurrentUser returns null
        // and the header shows Guest, just as with no header at all.
        Assert.Contains("<span class=\"user\">Guest</span>", await Page("/", "nobody"));
        Assert.Contains("<span class=\"user\">Guest</span>", await Page("/"));
    }

    [Fact]
    public async Task Navigation_ListsConfiguredItemsInSamePageOrFrame()
    {
        var page = await Page("/");
        Assert.Contains("<a href=\"/dashboard\" target=\"_self\">Dashboard</a>", page);
        Assert.Contains("<a href=\"/settings\" target=\"_self\">Settings</a>", page);

        // The query flag switches links to target the named iframe, and the page then renders that
        // iframe.
        page = await Page("/?useIframeTabContent=true");
        Assert.Contains("<a href=\"/users\" target=\"tab-content\">Users</a>", page);
        Assert.Contains("<iframe name=\"tab-content\">", page);
    }

    [Fact]
    public async Task ApplicationSelector_ListsUsersApplicationsAndMarksCurrent()
    {
        // alice sees only the applications whose UserIds include her id, and the cookie's id
        // decides which one is current.
        var page = await Page("/", "alice", "X-ApplicationId=aaaaaaaa-0000-0000-0000-000000000002");
        Assert.Contains("Customers", page);
        Assert.DoesNotContain("Finance", page);
        Assert.Contains("<strong>People</strong>", page);
        // Splitting on the opening tag and skipping the first piece leaves one piece per current
        // item, and exactly one is required.
        var current = Assert.Single(page.Split("<li class=\"current\">").Skip(1));
        Assert.Contains("applicationId=aaaaaaaa-0000-0000-0000-000000000002\"", current.Split("</li>")[0]);

        // A cookie that is not a Guid still lists alice's applications but marks none as current.
        page = await Page("/", "alice", "X-ApplicationId=not-a-guid");
        Assert.Contains("People", page);
        Assert.DoesNotContain("class=\"current\"", page);

        // An anonymous request renders no application switch links.
        Assert.DoesNotContain("/api/application?applicationId=", await Page("/"));
    }

    [Fact]
    public async Task LanguageSelector_MarksChosenCultureNamesLanguagesAndPicksViewByTag()
    {
        var switched = await Send("/api/language?culture=fi");
        // Only the name=value part before the first ';' is kept, because it is replayed as a
        // request Cookie header.
        var cultureCookie = switched.Headers.GetValues("Set-Cookie").First(x => x.StartsWith(".AspNetCore.Culture=")).Split(';')[0];
        var page = await Page("/", cookie: cultureCookie);
        Assert.Contains("<li class=\"active\"><a href=\"/api/language?culture=fi\">fi</a></li>", page);
        foreach (var code in new[] { "en", "sv", "de", "vi" })
        {
            Assert.Contains($"<li><a href=\"/api/language?culture={code}\">{code}</a></li>", page);
        }

        // The tag query picks which language view renders. The Flags view shows "vn" as the text
        // for vi.
        Assert.Contains("title=\"vi\">vn</a>", await Page("/?tag=Flags"));
        Assert.Contains("<option value=\"en\" selected=\"selected\">en</option>", await Page("/?tag=Dropdownlist"));
        Assert.Contains("<summary>fi</summary>", await Page("/?tag=HeaderDropdownlist", cookie: cultureCookie));
    }
}
