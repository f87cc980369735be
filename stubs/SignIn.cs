// Stand-in for SERP Identity's sign-in service: the claims reader and a sign-in handler that
// takes the user named in the X-User header from stubs/serp-data.json.
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Options;
using SERP.Framework.Business;
using SERP.Identity.Business.Services;

namespace SERP.Identity.Business.Authentication;

public interface IUserClaimsProvider
{
    RequestUser GetRequestUserInfo(IEnumerable<Claim> claims);
}

public class UserClaimsProvider : IUserClaimsProvider
{
    public const string ApplicationIdClaimType = "application_id";

    public RequestUser GetRequestUserInfo(IEnumerable<Claim> claims)
    {
        string Find(string type) => claims.FirstOrDefault(x => x.Type == type)?.Value;
        return new RequestUser
        {
            Id = Guid.TryParse(Find(ClaimTypes.NameIdentifier), out var id) ? id : Guid.Empty,
            UserName = Find(ClaimTypes.Name),
            ApplicationId = Guid.TryParse(Find(ApplicationIdClaimType), out var applicationId) ? applicationId : Guid.Empty
        };
    }
}

public class HeaderSignInHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string SchemeName = "X-User";
    private readonly SerpData _data;

    public HeaderSignInHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder, SerpData data)
        : base(options, logger, encoder)
    {
        _data = data;
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        var user = _data.Users.FirstOrDefault(x => x.UserName == Request.Headers["X-User"].ToString());
        if (user == null)
        {
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        var identity = new ClaimsIdentity(new[]
        {
            new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()),
            new Claim(ClaimTypes.Name, user.UserName),
            new Claim(UserClaimsProvider.ApplicationIdClaimType, user.ApplicationId.ToString())
        }, SchemeName);
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(new ClaimsPrincipal(identity), SchemeName)));
    }
}
