// Stand-in for SERP Identity's models (SERP is an outside framework that no registry serves).
namespace SERP.Identity.Models.Models;

public class NavigationModel
{
    public string Name { get; set; }
    public string Url { get; set; }
}

public class ApplicationModel
{
    public Guid Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ImageUrl { get; set; }
    /// <summary>The users that may use this application, by id.</summary>
    public List<Guid> UserIds { get; set; } = new();
}
