/*
 * Posts the edited [SessionReaper] settings as JSON and reports only whether the server accepted
 * them; the starting values come from SessionReaperManagement, not from a read here.
 */
using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the Session Reaper endpoint.</summary>
public sealed class SessionReaperClient
{
    private readonly HttpClient _http;

    public SessionReaperClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<bool> SaveAsync(SessionReaperSettings settings) =>
        (await _http.PostAsJsonAsync("/api/session-reaper", settings)).IsSuccessStatusCode;
}
