namespace Narwhal.Ui.Core.Helpers;

public interface ICookieHelper
{
    /// <summary>
    /// The current request's cookie, null when missing; isProtected unprotects it with Data Protection.
    /// </summary>
    string GetCookie(string key, bool isProtected);
}
