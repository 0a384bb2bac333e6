using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the contract database list and its provisioning.</summary>
public sealed class ContractDatabasesClient
{
    private readonly HttpClient _http;

    public ContractDatabasesClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<IReadOnlyList<ContractDatabaseInfo>> GetAsync() =>
        await _http.GetFromJsonAsync<List<ContractDatabaseInfo>>("/api/contract-databases") ?? [];

    /// <summary>
    /// Saves the list. A refusal comes back as Error, holding the server's text.
    /// </summary>
    public async Task<SaveContractDatabasesResponse> SaveAsync(IEnumerable<ContractDatabaseInfo> databases)
    {
        var response = await _http.PostAsJsonAsync("/api/contract-databases", databases);
        if (!response.IsSuccessStatusCode)
        {
            var text = await response.Content.ReadAsStringAsync();
            return new SaveContractDatabasesResponse
            {
                Error = string.IsNullOrWhiteSpace(text) ? $"The save was refused ({(int)response.StatusCode})." : text
            };
        }

        return await response.Content.ReadFromJsonAsync<SaveContractDatabasesResponse>() ?? new SaveContractDatabasesResponse();
    }

    /// <summary>
    /// The operation's progress; null when the server no longer reports it.
    /// </summary>
    public async Task<ProvisioningProgress?> GetProvisioningAsync(string operationId)
    {
        var response = await _http.GetAsync($"/api/contract-databases/provisioning/{Uri.EscapeDataString(operationId)}");
        return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<ProvisioningProgress>() : null;
    }
}
