namespace MiriLor.ZendazaSystem.Control;

/// <summary>Licence status for a single database.</summary>
public sealed record DatabaseLicence
{
    /// <summary>Gets the database name as configured in appsettings.</summary>
    public required string Database { get; init; }

    /// <summary>Gets the database contract/company name from Common.Licence.</summary>
    public required string Name { get; init; }

    /// <summary>Gets the expiry date; <c>null</c> when no date is stored or it cannot be read, which is never valid.</summary>
    public DateOnly? ExpiresOn { get; init; }

    /// <summary>Gets a value indicating whether the licence is currently valid.</summary>
    public bool IsValid { get; init; }

    /// <summary>Gets a short reason when invalid (e.g. "No licence record found", "Licence expired"). Null when valid.</summary>
    public string? Problem { get; init; }
}
