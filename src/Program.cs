using Microsoft.AspNetCore.Authentication;
using Narwhal.Fe.InfrastructureMvc.Business.Infrastructure;
using Narwhal.Fe.InfrastructureMvc.Business.LanguageSupport;
using Narwhal.Ui.Core.Helpers;
using SERP.Identity.Business.Authentication;
using SERP.Identity.Business.Services;

var builder = WebApplication.CreateBuilder(args);

// The same instance is registered and then used below, so the culture list in DI and in
// localization cannot drift apart.
var languageSettings = builder.Configuration.GetSection(nameof(LanguageSettings)).Get<LanguageSettings>();
builder.Services.AddSingleton(languageSettings);
builder.Services.AddControllersWithViews();
builder.Services.AddLocalization();
builder.Services.AddHttpContextAccessor();
// These are singletons, so the cookie helper reaches the current request through
// IHttpContextAccessor, which is why AddHttpContextAccessor is registered above.
builder.Services.AddSingleton<IAdminNavigationService, AdminNavigationService>();
builder.Services.AddSingleton<ICookieHelper, CookieHelper>();

// SERP stand-ins (stubs/): its data, the claims reader, the application service and the sign-in.
builder.Services.AddSingleton(SerpData.Load(Path.Combine(AppContext.BaseDirectory, "serp-data.json")));
builder.Services.AddSingleton<IUserClaimsProvider, UserClaimsProvider>();
builder.Services.AddSingleton<IUserAppService, UserAppService>();
// The header handler is the default scheme, so every request is authenticated by it. A missing or
// unknown X-User yields no result and leaves User unauthenticated.
builder.Services.AddAuthentication(HeaderSignInHandler.SchemeName)
    .AddScheme<AuthenticationSchemeOptions, HeaderSignInHandler>(HeaderSignInHandler.SchemeName, null);

var app = builder.Build();

// The first configured language is the default culture. An empty SupportedLanguages array throws
// here at startup.
app.UseRequestLocalization(new RequestLocalizationOptions()
    .SetDefaultCulture(languageSettings.SupportedLanguages[0])
    .AddSupportedCultures(languageSettings.SupportedLanguages)
    .AddSupportedUICultures(languageSettings.SupportedLanguages));
app.UseAuthentication();
app.MapControllers();

app.Run();

public partial class Program { }
