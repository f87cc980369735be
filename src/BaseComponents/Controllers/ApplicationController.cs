/*
 * Stores the chosen application id in a cookie that lasts one year, then sends the browser back to
 * a local page.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Narwhal.Fe.MvcModule.BaseComponnents.Contants;

namespace Narwhal.Fe.MvcModule.BaseComponents.Controllers;

[Route("api/application")]
public class ApplicationController : Controller
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public ApplicationController(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public IActionResult ChangeApplication(string applicationId, string returnUrl)
    {
        Response.Cookies.Append(ApplicationUiConstants.ApplicationIdCookieKey, applicationId, new CookieOptions()
        {
            Expires = DateTimeOffset.UtcNow.AddYears(1)
        });

        // An empty or root return URL falls back to the referer's path, so /orders?id=5 comes back
        // as /orders without its query. With no referer the redirect stays at /.
        if (string.IsNullOrEmpty(returnUrl) || returnUrl == "/")
        {
            var referer = _httpContextAccessor.HttpContext?.Request.GetTypedHeaders().Referer?.AbsolutePath;
            returnUrl = !string.IsNullOrEmpty(referer) ? referer : "/";
        }

        return LocalRedirect(returnUrl);
    }
}
