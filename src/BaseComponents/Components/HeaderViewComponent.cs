/*
 * Builds the header view model from the request user supplied by the base component and renders
 * the default view. The work is synchronous, so the result is wrapped in a completed task.
 */
using Microsoft.AspNetCore.Mvc;
using Narwhal.Fe.MvcModule.Base.Controllers.Base;
using Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;
using SERP.Identity.Business.Authentication;

namespace Narwhal.Fe.MvcModule.BaseComponents.Components;

public class HeaderViewComponent : BaseViewComponent
{
    public HeaderViewComponent(IUserClaimsProvider userClaimsProvider) : base(userClaimsProvider)
    {
    }

    public override Task<IViewComponentResult> InvokeAsync()
    {
        var model = new HeaderViewModel(GetCurrentUser());
        return Task.FromResult((IViewComponentResult)View(model));
    }
}
