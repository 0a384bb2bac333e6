using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the Common Controls license-limit endpoint.</summary>
public sealed class CommonControlsClient
{
    private readonly HttpClient _http;

    public CommonControlsClient(HttpClient http)
    {
        _http = http;
    }

    /// <summary>
    /// Asks the host to set the Common Controls license limit. Returns true on success.
    /// </summary>
    public async Task<bool> SetLicenseLimitAsync(int limit)
    {
        // The relative path resolves against the injected client's BaseAddress, and the limit is
        // sent unvalidated.
        var response = await _http.PostAsJsonAsync(
            "/api/common-controls/license-limit",
            new SetLicenseLimitRequest { Limit = limit });
        // Non-success statuses yield false, but transport failures still throw, so callers must
        // handle both.
        return response.IsSuccessStatusCode;
    }
}
