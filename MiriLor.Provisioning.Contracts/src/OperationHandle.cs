namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// The immediate answer to a submitted provisioning operation: a handle to poll.
/// </summary>
/// <remarks>
/// Convergence and recreation return this right away because provisioning takes long
/// enough that blocking the caller's RPC connection for the
/// whole run is the wrong trade. The caller, a <c>System.CommandLine.Command</c>, and the
/// dashboard each poll on their own timeline; a command cancellation after its bounded
/// window does not cancel the operation.
/// </remarks>
/// <param name="OperationId">
/// Unique per admitted submission, retry or not. <see cref="ConvergeDatabaseRequest.RequestId"/>
/// is the caller's side of this and is deduplicated against the system of record: resubmitting
/// a request id that is already recorded never starts a second operation and never leaves the
/// caller without a handle to poll. An admitted submission is always returned a handle - an
/// authorisation or validation refusal is a result, not a handle, and a refused request reserves
/// nothing, so correcting and resubmitting it is always fresh work.
/// </param>
/// <param name="IsNewOperation">
/// <see langword="false"/> when this request id was already recorded and this handle names the
/// existing operation rather than one started by the call. Lets a caller that lost its
/// connection recover the outcome instead of resubmitting.
/// </param>
/// <param name="AcceptedAt">When the service accepted the operation (UTC).</param>
/// <param name="State">The state at the moment of acceptance, usually <see cref="OperationState.Queued"/>.</param>
public sealed record OperationHandle(
    string OperationId,
    DateTimeOffset AcceptedAt,
    OperationState State,
    bool IsNewOperation = true);
