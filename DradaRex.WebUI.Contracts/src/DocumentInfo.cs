namespace DradaRex.WebUI.Contracts;

/// <summary>One file of a user's download folder, as listed by api/documents/{username}.</summary>
public sealed record DocumentInfo
{
    public string Name { get; init; } = string.Empty;

    public DateTime LastModifiedUtc { get; init; }
}
