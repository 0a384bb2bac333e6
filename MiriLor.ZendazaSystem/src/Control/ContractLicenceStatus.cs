namespace MiriLor.ZendazaSystem.Control;

/// <summary>Current physical licence status across all known databases.</summary>
public sealed record ContractLicenceStatus
{
    /// <summary>Gets per-database status, one entry per configured database.</summary>
    public required IReadOnlyList<DatabaseLicence> Databases { get; init; }

    /// <summary>Gets a value indicating whether at least one database currently has a valid licence.</summary>
    public bool AnyValid => Databases.Any(d => d.IsValid);

    /// <summary>Gets a value indicating whether the service has no configured databases (should not happen in practice).</summary>
    public bool IsEmpty => Databases.Count == 0;
}
