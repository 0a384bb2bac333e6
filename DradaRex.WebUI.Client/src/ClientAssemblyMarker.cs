namespace DradaRex.WebUI.Client;

/// <summary>
/// Names the client assembly for the server's router and render mode (Routes.razor).
/// </summary>
public sealed class ClientAssemblyMarker;
