namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the second-window endpoint.</summary>
public sealed class WindowClient
{
    private readonly HttpClient _http;

    public WindowClient(HttpClient http)
    {
        _http = http;
    }

    /// <summary>
    /// Asks the host for a second window. Null when it opened; otherwise the host's refusal text
    /// (the 409 message), which the caller shows.
    /// </summary>
    public async Task<string?> SpawnAsync()
    {
        var response = await _http.PostAsync("/api/window/spawn", null);
        return response.IsSuccessStatusCode ? null : await response.Content.ReadAsStringAsync();
    }
}
