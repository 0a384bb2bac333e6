/*
 * Fetches the session dashboard and ends single sessions, using the RpcId of a UserSessionInfo as
 * the escaped path segment.
 */
using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the User Session Management endpoints.</summary>
public sealed class UserSessionsClient
{
    private readonly HttpClient _http;

    public UserSessionsClient(HttpClient http)
    {
        _http = http;
    }

    /// <summary>
    /// A null JSON body gives an empty dashboard, with no sessions and all counts at zero.
    /// </summary>
    public async Task<UserSessionDashboard> GetDashboardAsync() =>
        await _http.GetFromJsonAsync<UserSessionDashboard>("/api/user-sessions") ?? new UserSessionDashboard();

    public async Task<bool> TerminateAsync(string rpcId)
    {
        // The POST carries no body; the RpcId in the URL alone names the session.
        var response = await _http.PostAsync($"/api/user-sessions/{Uri.EscapeDataString(rpcId)}/terminate", null);
        return response.IsSuccessStatusCode;
    }
}
