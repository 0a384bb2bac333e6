namespace MiriLor.Provisioning.Contracts;

/// <summary>The durable state of a provisioning operation.</summary>
/// <remarks>
/// In 3.0 these are in-memory; a later release persists them in
/// <c>ops.operation</c> so they survive a Service restart.
/// </remarks>
public enum OperationState
{
    /// <summary>Accepted, not yet picked up.</summary>
    Queued,

    /// <summary>Currently executing.</summary>
    Running,

    /// <summary>Completed with no failed outcome.</summary>
    Succeeded,

    /// <summary>Stopped on the first failed outcome.</summary>
    Failed,

    /// <summary>Refused before it could start - a precondition failed.</summary>
    Rejected,
}

/// <summary>
/// The record of one provisioning operation: what was asked for, where it got to, and
/// what happened at each step.
/// </summary>
public sealed record OperationStatus
{
    /// <summary>Gets the operation's unique id.</summary>
    public required string OperationId { get; init; }

    /// <summary>Gets the current state.</summary>
    public required OperationState State { get; init; }

    /// <summary>Gets the database the operation is about.</summary>
    public required string Database { get; init; }

    /// <summary>Gets the authenticated subject that requested the operation.</summary>
    public required string RequestedBy { get; init; }

    /// <summary>Gets the step currently executing; <see langword="null"/> when not running.</summary>
    public ProvisioningStep? CurrentStep { get; init; }

    /// <summary>Gets the outcomes recorded so far, in order executed.</summary>
    public required IReadOnlyList<StepOutcome> Outcomes { get; init; }

    /// <summary>Gets the observed state at the end; <see langword="null"/> until the operation finishes.</summary>
    public DatabaseStatus? FinalStatus { get; init; }

    /// <summary>Gets the classified failure; <see langword="null"/> unless the operation failed or was rejected.</summary>
    public ProvisioningFault? Fault { get; init; }

    /// <summary>Gets when the operation was accepted (UTC).</summary>
    public required DateTimeOffset StartedAt { get; init; }

    /// <summary>Gets when it finished; <see langword="null"/> while still queued or running.</summary>
    public DateTimeOffset? CompletedAt { get; init; }
}
