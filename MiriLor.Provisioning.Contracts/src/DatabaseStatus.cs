namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// The observed state of one database, with an honest confidence marker for every fact.
/// </summary>
/// <remarks>
/// <para>
/// Every field pairs a value with an <c>Is*Confident</c> flag. When a probe cannot
/// answer - a server rejects an arbitrary <c>INFORMATION_SCHEMA.TABLES</c> listing - the
/// value is <see langword="false"/> and the consumer says plainly that it could not tell,
/// rather than reporting a confident zero.
/// </para>
/// <para>
/// This is the lesson from the wizard's forecast, which had to be dropped
/// (<c>Invoke-CompanyWizardForecast.ps1</c>:44-46): a lookup that guesses fast looks more
/// helpful than one that confesses it does not know, but it misleads.
/// </para>
/// </remarks>
public sealed record DatabaseStatus
{
    /// <summary>Gets the database name.</summary>
    public required string Database { get; init; }

    /// <summary>Gets whether the database exists at all.</summary>
    public bool Exists { get; init; }

    /// <summary>Gets whether the structural schema is applied in full for the active version.</summary>
    public bool IsSchemaComplete { get; init; }

    /// <summary>Gets whether the migration ledger is fully applied for the active version.</summary>
    public bool IsMigrationsComplete { get; init; }

    /// <summary>Gets whether the mandatory seed has been applied.</summary>
    public bool IsSeedApplied { get; init; }

    /// <summary>Gets whether the file-share directory structure exists.</summary>
    public bool AreDirectoriesComplete { get; init; }

    /// <summary>Gets whether at least one tenant has ever been provisioned.</summary>
    public bool EverProvisioned { get; init; }

    /// <summary>Gets how many migrations the ledger records as applied.</summary>
    public int? MigrationCount { get; init; }

    /// <summary>
    /// Gets whether <see cref="MigrationCount"/> is an exact count. <see langword="false"/>
    /// when the count could only be reported as at least that number because the target
    /// server holds more databases than could be listed.
    /// </summary>
    public bool IsMigrationCountExact { get; init; }

    /// <summary>Gets the on-disk directory count.</summary>
    public int? DirectoryCount { get; init; }

    /// <summary>Gets the step the database has completed, or <see langword="null"/> when unknown.</summary>
    public ProvisioningStep? CompletedTo { get; init; }

    /// <summary>Gets the PostgreSQL port: the cluster's own, or the one a new cluster would get.</summary>
    public int Port { get; init; }

    /// <summary>Gets the name the site contract list gives the database; <see langword="null"/> when unlisted.</summary>
    public string? DisplayName { get; init; }

    /// <summary>Gets every step that applies to the database, in execution order.</summary>
    public IReadOnlyList<StepStatus> Steps { get; init; } = [];

    /// <summary>Gets whether every step is complete.</summary>
    public bool IsComplete => Steps.Count > 0 && Steps.All(s => s.State == StepState.Complete);

    /// <summary>Returns a one-line summary of how far the database has got.</summary>
    public override string ToString()
        => $"{Database}: {(CompletedTo is null ? "unknown" : $"completed to {CompletedTo} step")}";
}
