/*
 * Data for the navigation view. The constructor sets only the request user, the navigation items
 * and whether tab content uses iframes; it leaves inherited NavigationModel members unset.
 */
using SERP.Framework.Business;
using SERP.Identity.Models.Models;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;

public class NavigationViewModel : NavigationModel
{
    public NavigationViewModel(RequestUser currentUser, IEnumerable<NavigationModel> navigationItems, bool useIframeTabContent)
    {
        CurrentUser = currentUser;
        NavigationItems = navigationItems;
        UseIframeTabContent = useIframeTabContent;
    }

    public bool UseIframeTabContent { get; }

    public RequestUser CurrentUser { get; }

    public IEnumerable<NavigationModel> NavigationItems { get; }
}
