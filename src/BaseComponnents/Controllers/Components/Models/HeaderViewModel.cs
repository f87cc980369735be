/*
 * Passes the request user from HeaderViewComponent to the header view.
 */
using SERP.Framework.Business;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components.Models;

public class HeaderViewModel
{
    public HeaderViewModel(RequestUser currentUser)
    {
        CurrentUser = currentUser;
    }

    public RequestUser CurrentUser { get; set; }
}
