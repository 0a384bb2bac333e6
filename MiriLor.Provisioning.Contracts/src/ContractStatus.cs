namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// The aggregated state of one contract - every SQL Server database whose name carries
/// the contract's <c>NNN</c> prefix.
/// </summary>
/// <remarks>
/// A contract can have several databases: the local company on its own server and one
/// per site on a shared server. The aggregate is how far the <em>least</em> provisioned
/// of them has got, which is what decides whether offering "provision" or "recreate"
/// would be right.
/// </remarks>
public sealed record ContractStatus
{
    /// <summary>Gets the 3-digit contract number.</summary>
    public required string ContractNumber { get; init; }

    /// <summary>Gets the database names observed, in ascending order.</summary>
    public required IReadOnlyList<string> Databases { get; init; }

    /// <summary>Gets whether at least one tenant has ever been provisioned.</summary>
    public bool EverProvisioned { get; init; }

    /// <summary>Gets how many databases are fully converged.</summary>
    public int ConvergedCount { get; init; }

    /// <summary>
    /// Gets the step every database has completed - the least provisioned, which is the
    /// honest answer when the answer is "it depends".
    /// </summary>
    public ProvisioningStep? CompletedTo { get; init; }

    /// <summary>Gets the per-database status for consumers that need more than the aggregate.</summary>
    public required IReadOnlyList<DatabaseStatus> Members { get; init; }

    /// <summary>Gets the login database's state: its first outstanding step, or its last when complete.</summary>
    public required StepStatus LoginDatabase { get; init; }

    /// <summary>Gets the common database's state, summarised as <see cref="LoginDatabase"/> is.</summary>
    public required StepStatus CommonDatabase { get; init; }
}
