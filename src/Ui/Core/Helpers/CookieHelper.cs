/*
 * Reads a cookie of the current request and, when asked, unprotects it with Data Protection.
 */
using Microsoft.AspNetCore.DataProtection;

namespace Narwhal.Ui.Core.Helpers;

public class CookieHelper : ICookieHelper
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IDataProtector _dataProtector;

    public CookieHelper(IHttpContextAccessor httpContextAccessor, IDataProtectionProvider dataProtectionProvider)
    {
        _httpContextAccessor = httpContextAccessor;
        // The purpose string is the class name, so only values protected under that same purpose
        // can be read back.
        _dataProtector = dataProtectionProvider.CreateProtector(nameof(CookieHelper));
    }

    public string GetCookie(string key, bool isProtected)
    {
        var value = _httpContextAccessor.HttpContext?.Request.Cookies[key];
        // A missing cookie, or no current HttpContext, gives null without calling Unprotect.
        return value != null && isProtected ? _dataProtector.Unprotect(value) : value;
    }
}
