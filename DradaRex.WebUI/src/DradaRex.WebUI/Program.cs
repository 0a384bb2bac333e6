using DradaRex.WebUI.Client;
using DradaRex.WebUI.Components;
using DradaRex.WebUI.Filters;
using DradaRex.WebUI.Hubs;
using DradaRex.WebUI.Middleware;
using DradaRex.WebUI.Services;
using DradaRex.WebUI.Services.Broadway;
using Microsoft.AspNetCore.Authentication.Cookies;
using MiriLor.ZendazaSystem;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Interfaces;
using MiriLor.ZendazaSystem.Security;
using MiriLor.ZendazaSystem.Services;

var builder = WebApplication.CreateBuilder(args);
// The client's _framework files and the scoped styles come from the build's static web assets
// under `dotnet run` in any environment (a published app has them in wwwroot).
builder.WebHost.UseStaticWebAssets();

// The settings SystemConfigService writes (e.g. [SessionReaper]) override appsettings.json.
builder.Configuration.AddIniFile(ZendazaSystemConstants.INI_CONFIG_PATH, optional: true, reloadOnChange: true);
builder.Services.Configure<MiriLor.DatabaseORM.ZendazaDatabaseOptions>(builder.Configuration.GetSection("ZendazaDatabase"));
builder.Services.Configure<ZendazaSecurityOptions>(builder.Configuration.GetSection("ZendazaSecurity"));
builder.Services.Configure<SessionReaperOptions>(builder.Configuration.GetSection("SessionReaper"));

builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
    .AddCookie(options =>
    {
        options.LoginPath = "/login";
        options.LogoutPath = "/account/logout";
        options.AccessDeniedPath = "/access-denied";
    });
builder.Services.AddAuthorization();
builder.Services.AddCascadingAuthenticationState();
builder.Services.AddHttpContextAccessor();

builder.Services.AddRazorComponents().AddInteractiveWebAssemblyComponents();
builder.Services.AddControllersWithViews(options => options.Filters.Add<HydrateSessionStateFilter>());
builder.Services.AddRazorPages();
builder.Services.AddSignalR();

// Sessions and their desktops.
builder.Services.AddSingleton<BroadwayManager>();
builder.Services.AddSingleton<SessionNotificationService>();
builder.Services.AddSingleton<FileIntegrityService>();
builder.Services.AddScoped<UserSessionState>();
builder.Services.AddScoped<IUserSessionContext>(sp => sp.GetRequiredService<UserSessionState>());
builder.Services.AddScoped<AuthenticationService>();
builder.Services.AddScoped<UserSessionQueryService>();
builder.Services.AddScoped<DocumentsQueryService>();

// Shared system code (009) and the databases (008).
builder.Services.AddSingleton<MiriLor.DatabaseORM.ZendazaDbContextFactory>();
builder.Services.AddScoped(sp => sp.GetRequiredService<MiriLor.DatabaseORM.ZendazaDbContextFactory>().CreateLoginDbContext());
builder.Services.AddSingleton<IGroupPermissionEngine, FileGroupPermissionEngine>();
builder.Services.AddScoped<ISecurityLevelEngine, SecurityLevelEngine>();
builder.Services.AddScoped<ZendazaCdbControlsService>();
builder.Services.AddScoped<ZendazaContractControlsService>();
builder.Services.AddScoped<ContractLicenceService>();
builder.Services.AddSingleton<SystemConfigService>();

// System Management: the provisioning daemon's client, on the socket it listens on ("Provisioning:SocketPath").
builder.Services.AddSingleton(builder.Configuration.GetSection("Provisioning").Get<MiriLor.Provisioning.Client.ProvisioningClientOptions>()
    ?? new MiriLor.Provisioning.Client.ProvisioningClientOptions());
builder.Services.AddSingleton<MiriLor.Provisioning.Client.ProvisioningClient>();

// The WebAssembly components are prerendered here, so their services exist on the server too.
builder.Services.AddScoped(sp =>
{
    var request = sp.GetRequiredService<IHttpContextAccessor>().HttpContext?.Request;
    return new HttpClient { BaseAddress = new Uri(request is null ? "http://localhost/" : $"{request.Scheme}://{request.Host}/") };
});
builder.Services.AddDradaRexClient();

var app = builder.Build();

if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/Error");
}

// Plain (unfingerprinted) static files come first, so the status pages keep their styles even
// for a session the middleware below refuses.
app.UseStaticFiles();
app.UseRouting();
app.UseAuthentication();
app.UseMiddleware<SessionTerminationMiddleware>();
app.UseAuthorization();
app.UseAntiforgery();

app.MapStaticAssets();
app.MapControllers();
app.MapRazorPages();
app.MapHub<SessionNotificationHub>("/hubs/session-notifications");
app.MapRazorComponents<App>()
    .AddInteractiveWebAssemblyRenderMode()
    .AddAdditionalAssemblies(typeof(ClientAssemblyMarker).Assembly);

app.Run();

// Internal, so that in the tests the daemon's Program (MiriLor.Provisioning.Daemon) is not hidden by
// this one (the web SDK would otherwise make it public).
internal partial class Program;
