using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning;

/// <summary>What a convergence pass did, and what it left behind.</summary>
public sealed record ConvergeResult
{
    public required string Database { get; init; }

    /// <summary>True if the snapshot after the work says the database is safe to serve.</summary>
    public required bool Succeeded { get; init; }

    public required IReadOnlyList<StepOutcome> Outcomes { get; init; }

    /// <summary>The status read *after* the work, not inferred from the outcomes.</summary>
    public required DatabaseStatus FinalStatus { get; init; }

    /// <summary>
    /// Set only when a step failed. A run that simply stopped short of completion leaves it null.
    /// </summary>
    public ProvisioningFault? Fault { get; init; }
}
