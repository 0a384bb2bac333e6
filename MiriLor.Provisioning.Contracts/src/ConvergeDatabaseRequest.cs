namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// A request to bring one contract database to the convergence target.
/// </summary>
/// <remarks>
/// <para>Mirrors the patterns already proven in <c>ProvisionSurface</c>:</para>
/// <list type="bullet">
///   <item><description><see cref="RequestId"/> is an idempotency key.</description></item>
///   <item><description><see cref="DryRun"/> is the <c>system_auto_transaction</c> dry-run.</description></item>
///   <item><description><see cref="Recreate"/> drops and rebuilds. Destructive: <c>Migration.Recreate</c> deletes all data, so it requires a matching confirmation.</description></item>
/// </list>
/// </remarks>
public sealed record ConvergeDatabaseRequest
{
    /// <summary>Gets the idempotency key. A retry with the same id must not apply changes twice.</summary>
    public required string RequestId { get; init; }

    /// <summary>Gets the database name to converge, for example <c>999_MySiteDemo</c>.</summary>
    public required string Database { get; init; }

    /// <summary>
    /// Gets whether to preview the plan without applying it. Reports what <em>would</em>
    /// run; whether the scripts are mutually consistent is the test suite's job, not this flag's.
    /// </summary>
    public bool DryRun { get; init; }

    /// <summary>
    /// Gets whether to drop and rebuild the database. Destructive. Requires
    /// <see cref="Confirmation"/> to match <see cref="Database"/>.
    /// </summary>
    public bool Recreate { get; init; }

    /// <summary>
    /// Gets the confirmation token. Must exactly equal <see cref="Database"/> when
    /// <see cref="Recreate"/> is set; ignored otherwise.
    /// </summary>
    public string? Confirmation { get; init; }

    /// <summary>Gets the optional display name to register on the first tenant.</summary>
    public string? DisplayName { get; init; }

    /// <summary>Gets the calling subject. Recorded on the operation for the audit trail; never trusted as authority.</summary>
    public required string RequestedBy { get; init; }
}
