namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// Authorises provisioning callers. Step 1 of every provisioning use case.
/// </summary>
public interface IProvisioningAuthorizer
{
    /// <summary>
    /// Stage 1: admits the calling <em>peer</em>.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This runs at connection time, before the <c>ConnectionRequested</c> payload is
    /// deserialised - so the network boundary never parses a message from a peer that
    /// has no business sending one.
    /// </para>
    /// <para>It is the gate, not a kill switch: when no allowlist is configured it denies
    /// every peer rather than permitting all of them.</para>
    /// </remarks>
    /// <param name="peer">The connecting client's identity.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The admit/deny decision.</returns>
    Task<AuthorizationResult> AuthorizePeerAsync(PeerIdentity peer, CancellationToken cancellationToken = default);

    /// <summary>
    /// Stage 2: authorises one operation.
    /// </summary>
    /// <param name="peer">The caller's already-admitted process identity.</param>
    /// <param name="requestedBy">The caller-supplied value recorded on the operation. Untrusted.</param>
    /// <param name="database">The database the operation targets. Untrusted.</param>
    /// <param name="cancellationToken">A cancellation token.</param>
    /// <returns>The admit/deny decision.</returns>
    Task<AuthorizationResult> AuthorizeOperationAsync(
        PeerIdentity peer,
        string requestedBy,
        string database,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Stage 2 for a destructive operation - recreate, and any future drop.
    /// </summary>
    /// <returns>The admit/deny decision.</returns>
    Task<AuthorizationResult> AuthorizeDestructiveOperationAsync(
        PeerIdentity peer,
        string requestedBy,
        string database,
        CancellationToken cancellationToken = default);
}
