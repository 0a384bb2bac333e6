using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the database list and switch endpoints.</summary>
public sealed class DatabaseClient
{
    private readonly HttpClient _http;

    public DatabaseClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<DatabaseList> GetAsync() =>
        await _http.GetFromJsonAsync<DatabaseList>("/api/database") ?? new DatabaseList();

    /// <summary>
    /// Asks the host to make <paramref name="database"/> the active one; false when refused.
    /// </summary>
    public async Task<bool> SwitchAsync(string database)
    {
        var response = await _http.PostAsJsonAsync("/api/database/switch", new SwitchDatabaseRequest { Database = database });
        return response.IsSuccessStatusCode && await response.Content.ReadFromJsonAsync<bool>();
    }
}
