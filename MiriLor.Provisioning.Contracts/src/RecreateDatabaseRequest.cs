namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// A request to recreate one contract database - drop it and provision it afresh,
/// including its per-site tenants and the file share.
/// </summary>
/// <remarks>
/// <para>
/// Deliberately its own contract rather than a flag on
/// <see cref="ConvergeDatabaseRequest"/>. <c>Migration.Recreate</c> is server-side SQL
/// and never touches the file share, which is why the existing 1.x surface deferred
/// "Recreate ... including Azure File Storage directories" as future work. Shared by
/// the dashboard confirm-modal, the future host-side CLI and the 3.3 activity window,
/// so all three drive one authorised flow.
/// </para>
/// <para>
/// Cross-consumer two-step confirm, both steps server-side:
/// 1. Call once with <see cref="DryRun"/> <see langword="true"/> to preview, which
///    yields an <see cref="ObservedStateToken"/>.
/// 2. Call again with the token and the exact <see cref="Confirmation"/> text (the
///    database name) to dispatch.
/// </para>
/// <para>
/// Multi-companies paired-hosts note: recreation targets one SQL Server only.
/// </para>
/// </remarks>
public sealed record RecreateDatabaseRequest
{
    /// <summary>Gets the idempotency key.</summary>
    public required string RequestId { get; init; }

    /// <summary>Gets the database name to drop and rebuild, for example <c>999_MySiteDemo</c>.</summary>
    public required string Database { get; init; }

    /// <summary>
    /// Gets the confirmation text. Must exactly equal <see cref="Database"/> and be
    /// echoed back with the token on the second call.
    /// </summary>
    public required string Confirmation { get; init; }

    /// <summary>
    /// Gets the observed state the caller saw at preview, returned as-is on the confirm.
    /// </summary>
    /// <remarks>
    /// Required on every call alongside <see cref="Confirmation"/>. A valid token lets
    /// the service check the database is still the one that was previewed - so a
    /// recreate cannot race a site that registers against the same contract between
    /// preview and confirm. Recreate consults the system of record to know which
    /// site-scoped databases to discover, so "the same database name" no longer means
    /// "the same operation"; this carries that guarantee on the wire instead of in the
    /// caller's memory. Tokens must be short-lived and invalidated on any competing
    /// tenant change to the target database.
    /// In 3.0 the token is validated on shape only (64 lowercase hex) and is not
    /// compared to fresh state; the stale-state check lands with the token bridge in 3.1.
    /// </remarks>
    public required string ObservedStateToken { get; init; }

    /// <summary>Gets the audit reason.</summary>
    public required string Reason { get; init; }

    /// <summary>Gets the calling subject for the audit trail.</summary>
    public required string RequestedBy { get; init; }

    /// <summary>Gets the optional display name to register on the first local tenant.</summary>
    public string? DisplayName { get; init; }

    /// <summary>
    /// Gets whether to return a recreation preview without dropping anything.
    /// </summary>
    public bool DryRun { get; init; }
}
