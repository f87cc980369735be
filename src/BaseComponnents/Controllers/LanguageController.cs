/*
 * Stores the chosen culture in two cookies that last one year, then redirects to a local URL.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers;

[Route("api/language")]
public class LanguageController : Controller
{
    public IActionResult ChangeLanguage(string culture, string returnUrl)
    {
        // The plain Culture cookie holds the raw string, e.g. "de-DE", separately from the
        // framework cookie set next.
        Response.Cookies.Append("Culture", culture, new CookieOptions()
        {
            Expires = DateTimeOffset.UtcNow.AddYears(1)
        });

        // Set cookies for built-in `CookieRequestCultureProvider`
        Response.Cookies.Append(CookieRequestCultureProvider.DefaultCookieName,
            CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)), new CookieOptions()
            {
                Expires = DateTimeOffset.UtcNow.AddYears(1)
            });

        // Unlike ApplicationController, there is no referer fallback here; an empty return URL
        // always leads to the root.
        if (string.IsNullOrEmpty(returnUrl))
        {
            returnUrl = "/";
        }

        return LocalRedirect(returnUrl);
    }
}
