/*
 * Renders the application selector. The current application id comes from a cookie, and the list
 * comes from the applications service for the signed-in user. The view model then marks the
 * matching item as current. The view is addressed by its full shared path, so no lookup by
 * component name takes place.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Mvc;
using Narwhal.Fe.MvcModule.Base.Controllers.Base;
using Narwhal.Fe.MvcModule.BaseComponnents.Contants;
using SERP.Identity.Business.Authentication;
using SERP.Identity.Business.Services;
using Narwhal.Ui.Core.Helpers;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components;

public class ApplicationSelectorViewComponent : BaseViewComponent
{
    private readonly IStringLocalizer<ApplicationSelectorViewComponent> _localizer;
    private readonly IUserAppService _userAppService;
    private readonly ICookieHelper _cookieHelper;
    private readonly ILogger<ApplicationSelectorViewComponent> _logger;

    public ApplicationSelectorViewComponent(IUserClaimsProvider userClaimsProvider, IUserAppService userAppService, IStringLocalizer<ApplicationSelectorViewComponent> localizer, ILogger<ApplicationSelectorViewComponent> logger, ICookieHelper cookieHelper) : base(userClaimsProvider)
    {
        _userAppService = userAppService;
        _localizer = localizer;
        _logger = logger;
        _cookieHelper = cookieHelper;
    }

    public override async Task<IViewComponentResult> InvokeAsync()
    {
        // A missing or malformed cookie value gives null, so no application is marked current.
        Guid? currentApplicationId = Guid.TryParse(_cookieHelper.GetCookie(ApplicationUiConstants.ApplicationIdCookieKey, false), out var applicationId) ? applicationId : null;
        var availableApplications = await GetAvailableApplicationViewModels();
        var model = new ApplicationSelectorViewModel(currentApplicationId, availableApplications);
        string viewName = "~/Views/Shared/Components/ApplicationSelector/Default.cshtml";
        return View(viewName, model);
    }

    private async Task<IEnumerable<ApplicationViewModel>> GetAvailableApplicationViewModels()
    {
        var currentUser = GetCurrentUser();

        // With no user the list is null; ApplicationSelectorViewModel copes with that through its
        // null-conditional lookup.
        if (currentUser == null)
        {
            return null;
        }

        // The list depends on the user's own ApplicationId, not on the cookie value, so a cookie
        // id outside that list matches nothing.
        var applications = await _userAppService.GetApplicationByUserAsync(currentUser.ApplicationId, currentUser);
        // Materialized once, so the IsCurrent flag set by the model stays on the items the view walks.
        return applications.Select(x => new ApplicationViewModel(x.Id, x.Code, x.Name, x.Description, x.ImageUrl)).ToList();
    }
}
