/*
 * Reads the AdminNavigation configuration section as a list of navigation items and returns it as
 * an already completed task, binding the section afresh on each call.
 */
using SERP.Identity.Models.Models;

namespace Narwhal.Fe.InfrastructureMvc.Business.Infrastructure;

/// <summary>
/// Lists the navigation items of the AdminNavigation section of the settings.
/// </summary>
public class AdminNavigationService : IAdminNavigationService
{
    private readonly IConfiguration _configuration;

    public AdminNavigationService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<IEnumerable<NavigationModel>> ListAllNavigations()
    {
        // Binding a missing section gives null, so callers get an empty list instead.
        var navigations = _configuration.GetSection("AdminNavigation").Get<List<NavigationModel>>() ?? new List<NavigationModel>();
        return Task.FromResult<IEnumerable<NavigationModel>>(navigations);
    }
}
