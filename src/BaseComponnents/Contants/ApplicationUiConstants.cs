/*
 * Cookie names under which the selected application's id and name are kept.
 */
namespace Narwhal.Fe.MvcModule.BaseComponnents.Contants;

public static class ApplicationUiConstants
{
    public const string ApplicationIdCookieKey = "X-ApplicationId";
    public const string ApplicationNameCookieKey = "X-ApplicationName";
}
