/*
 * Renders navigation from the items the navigation service lists, together with the request user.
 * This component reads the user from the claims itself rather than through a base class, and it
 * passes the iframe flag through unchanged.
 */
using Microsoft.AspNetCore.Mvc;
using Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;
using Narwhal.Fe.InfrastructureMvc.Business.Infrastructure;
using SERP.Framework.Business;
using SERP.Identity.Business.Authentication;
using System.Security.Claims;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components;

public class NavigationViewComponent : ViewComponent
{
    private readonly IUserClaimsProvider _userClaimsProvider;
    private readonly IAdminNavigationService _adminNavigationService;

    public NavigationViewComponent(IUserClaimsProvider userClaimsProvider, IAdminNavigationService adminNavigationService)
    {
        _userClaimsProvider = userClaimsProvider;
        _adminNavigationService = adminNavigationService;
    }

    public async Task<IViewComponentResult> InvokeAsync(bool useIframeTabContent)
    {
        var currentUser = GetCurrentUser();
        var navigationItems = await _adminNavigationService.ListAllNavigations();

        var model = new NavigationViewModel(currentUser, navigationItems, useIframeTabContent);
        return View(model);
    }

    private RequestUser GetCurrentUser()
    {
        // Only a present, unauthenticated identity returns null here; a null Identity falls
        // through to the claims check.
        if (User.Identity != null && !User.Identity.IsAuthenticated)
        {
            return null;
        }

        // Principals that are not a ClaimsPrincipal give no user.
        if (User is not ClaimsPrincipal claimsPrincipal)
        {
            return null;
        }

        return _userClaimsProvider.GetRequestUserInfo(claimsPrincipal.Claims);
    }
}
