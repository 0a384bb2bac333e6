namespace DradaRex.WebUI.Controllers;

/// <summary>
/// Request body for a keep-alive ping.
/// </summary>
public record KeepAliveRequest(
    /// <summary>Hash sent by the caller.</summary>
    string Hash
);
