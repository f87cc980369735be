using Microsoft.AspNetCore.Mvc;
using SERP.Framework.Business;
using SERP.Identity.Business.Authentication;
using System.Security.Claims;

namespace Narwhal.Fe.MvcModule.Base.Controllers.Base;

/// <summary>
/// Base of the view components that show the signed-in user, taken from the claims.
/// </summary>
public abstract class BaseViewComponent : ViewComponent
{
    private readonly IUserClaimsProvider _userClaimsProvider;

    protected BaseViewComponent(IUserClaimsProvider userClaimsProvider)
    {
        _userClaimsProvider = userClaimsProvider;
    }

    public abstract Task<IViewComponentResult> InvokeAsync();

    /// <summary>
    /// Returns null for an unauthenticated identity or a non-claims principal.
    /// </summary>
    protected RequestUser GetCurrentUser()
    {
        if (User.Identity != null && !User.Identity.IsAuthenticated)
        {
            return null;
        }

        if (User is not ClaimsPrincipal claimsPrincipal)
        {
            return null;
        }

        return _userClaimsProvider.GetRequestUserInfo(claimsPrincipal.Claims);
    }
}
