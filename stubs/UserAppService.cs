// Stand-in for SERP Identity's application service: lists the applications of stubs/serp-data.json
// that a user may use.
using System.Text.Json;
using SERP.Framework.Business;
using SERP.Identity.Models.Models;

namespace SERP.Identity.Business.Services;

public interface IUserAppService
{
    Task<IEnumerable<ApplicationModel>> GetApplicationByUserAsync(Guid applicationId, RequestUser user);
}

public class UserAppService : IUserAppService
{
    private readonly SerpData _data;

    public UserAppService(SerpData data)
    {
        _data = data;
    }

    public Task<IEnumerable<ApplicationModel>> GetApplicationByUserAsync(Guid applicationId, RequestUser user)
    {
        return Task.FromResult(_data.Applications.Where(x => x.UserIds.Contains(user.Id)));
    }
}

/// <summary>
/// The users and applications of the stand-in, read from serp-data.json beside the program.
/// </summary>
public class SerpData
{
    public List<RequestUser> Users { get; set; } = new();
    public List<ApplicationModel> Applications { get; set; } = new();

    public static SerpData Load(string path) =>
        JsonSerializer.Deserialize<SerpData>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web));
}
