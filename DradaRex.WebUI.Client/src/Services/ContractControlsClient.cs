/*
 * Reads and saves the licence controls of the active database through one endpoint, which answers
 * GET with the settings and takes them back as a JSON POST.
 */
using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the active database's licence controls.</summary>
public sealed class ContractControlsClient
{
    private readonly HttpClient _http;

    public ContractControlsClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<ContractControlsSettings> GetAsync() =>
        await _http.GetFromJsonAsync<ContractControlsSettings>("/api/contract-controls") ?? new ContractControlsSettings();

    /// <summary>
    /// Only the status code is checked and any response body is ignored, so a refusal gives false,
    /// not an exception.
    /// </summary>
    public async Task<bool> SaveAsync(ContractControlsSettings settings) =>
        (await _http.PostAsJsonAsync("/api/contract-controls", settings)).IsSuccessStatusCode;
}
