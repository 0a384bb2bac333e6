using System.Security.Cryptography;

namespace DradaRex.WebUI.Services;

/// <summary>
/// Hashes the served copy of wwwroot/js/broadway.js the way the script hashes itself in the
/// browser before each keep-alive: SHA-256 of the file's bytes, lower-case hex.
/// </summary>
public sealed class FileIntegrityService
{
    private readonly IWebHostEnvironment _environment;

    public FileIntegrityService(IWebHostEnvironment environment)
    {
        _environment = environment;
    }

    public async Task<string> GetBroadwayJsHashAsync()
    {
        await using var stream = _environment.WebRootFileProvider.GetFileInfo("js/broadway.js").CreateReadStream();
        return Convert.ToHexStringLower(await SHA256.HashDataAsync(stream));
    }
}
