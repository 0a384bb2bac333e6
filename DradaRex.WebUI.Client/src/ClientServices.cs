using DradaRex.WebUI.Client.Services;
using Microsoft.Extensions.DependencyInjection;

namespace DradaRex.WebUI.Client;

/// <summary>
/// The client's services, registered by the browser's Program.cs and by the server, which
/// prerenders the same components.
/// </summary>
public static class ClientServices
{
    public static IServiceCollection AddDradaRexClient(this IServiceCollection services)
    {
        // One notifier per browser: the switcher and the panels that listen share it.
        services.AddScoped<DatabaseChangeNotifier>();
        services.AddScoped<WindowClient>();
        services.AddScoped<CommonControlsClient>();
        services.AddScoped<DatabaseClient>();
        services.AddScoped<UserSessionsClient>();
        services.AddScoped<SessionReaperClient>();
        services.AddScoped<ContractControlsClient>();
        services.AddScoped<ContractDatabasesClient>();
        services.AddScoped<UserGroupsClient>();
        services.AddScoped<DocumentsClient>();
        return services;
    }
}
