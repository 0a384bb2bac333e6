namespace MiriLor.Provisioning.Contracts;

/// <summary>A classification for every provisioning failure, including authorisation.</summary>
public enum ProvisioningFaultCode
{
    /// <summary>Default; an unexpected fault.</summary>
    Unknown,

    /// <summary>The calling peer is not on the allowlist.</summary>
    PeerNotPermitted,

    /// <summary>The caller is authenticated but lacks the required role.</summary>
    NotAuthorised,

    /// <summary>The request failed validation before any work started.</summary>
    InvalidRequest,

    /// <summary>An operation for this database is already running.</summary>
    Conflict,

    /// <summary>A step ran and reported failure.</summary>
    StepFailed,

    /// <summary>The confirmation token did not match the database name.</summary>
    ConfirmationMismatch,

    /// <summary>
    /// The database changed between preview and confirm. Recreate now depends on the
    /// observed state, so this guards a database that stays on one host even as its per-site
    /// tenants churn.
    /// </summary>
    StateChanged,

    /// <summary>A tool, the cluster or the host the work needs could not be reached.</summary>
    InfrastructureUnavailable,

    /// <summary>The service will not carry out this kind of operation.</summary>
    Refused,

    /// <summary>No operation has the id asked for.</summary>
    NotFound,
}

/// <summary>
/// A provisioning failure, carried as data rather than an exception so a step outcome
/// crosses the RPC boundary cleanly.
/// </summary>
public sealed record ProvisioningFault
{
    /// <summary>Gets the classified code.</summary>
    public required ProvisioningFaultCode Code { get; init; }

    /// <summary>Gets the human-readable message.</summary>
    public required string Message { get; init; }

    /// <summary>Gets the step that failed; <see langword="null"/> for pre-flight faults.</summary>
    public ProvisioningStep? Step { get; init; }
}
