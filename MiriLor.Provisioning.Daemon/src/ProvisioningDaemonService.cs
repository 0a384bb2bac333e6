using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning.Daemon;

/// <summary>
/// The daemon's implementation of the service contract: read queries served directly, the one
/// mutation — converge — a long-running operation behind a handle the caller polls.
///
/// ── Authority ──────────────────────────────────────────────────────────────────────────
/// Every mutating request is authorised HERE, inside the daemon, from the calling peer's
/// identity. No code path reaches the engine without passing the authoriser.
///
/// ── Per-database serialisation ─────────────────────────────────────────────────────────
/// Two converges against one database race on the same live storage, so at most one runs
/// at a time per database; a second request for the same RequestId returns the SAME handle,
/// and a second request for a busy database is refused.
///
/// ── The seam ───────────────────────────────────────────────────────────────────────────
/// <see cref="CurrentPeer"/> is set by the dispatcher before each call. It is a plain
/// property rather than a constructor argument because one service instance serves every
/// connection.
/// </summary>
internal sealed class ProvisioningDaemonService : IProvisioningService, IProvisioningReader
{
    private readonly ProvisioningReader _reader;
    private readonly ConvergeEngine _engine;
    private readonly IProvisioningAuthorizer _authorizer;
    private readonly OperationStore _operations;
    private readonly Action<string> _log;

    public ProvisioningDaemonService(
        ProvisioningOptions provisioning,
        DaemonOptions daemon,
        IProvisioningAuthorizer authorizer,
        OperationStore operations,
        Action<string> log)
    {
        _reader = new ProvisioningReader(provisioning);
        _engine = new ConvergeEngine(provisioning);
        _authorizer = authorizer;
        _operations = operations;
        _log = log;
    }

    /// <summary>Identity of the peer behind the current connection; set by the dispatcher.</summary>
    public PeerIdentity? CurrentPeer { get; set; }

    public Task<IReadOnlyList<string>> ListContractsAsync(CancellationToken ct = default)
        => _reader.ListContractsAsync(ct);

    public Task<ContractStatus> GetContractStatusAsync(string contractNumber, CancellationToken ct = default)
        => _reader.GetContractStatusAsync(contractNumber, ct);

    public Task<DatabaseStatus> GetDatabaseStatusAsync(string database, CancellationToken ct = default)
        => _reader.GetDatabaseStatusAsync(database, ct);

    public async Task<OperationHandle> SubmitConvergeAsync(ConvergeDatabaseRequest request, CancellationToken ct = default)
    {
        ArgumentNullException.ThrowIfNull(request);

        // Idempotency first: a retry of an earlier request is not a new operation, even if a
        // different one has since taken the same database.
        var existing = _operations.FindByRequestId(request.RequestId);
        if (existing is not null)
            return new OperationHandle(existing.OperationId, existing.StartedAt, existing.State, IsNewOperation: false);

        // The peer is checked only after the idempotency lookup, so a retry that matches a stored
        // operation is answered without a peer identity and without authorisation.
        var peer = CurrentPeer ?? throw new InvalidOperationException("no peer identity; the dispatcher must set one");

        // The authority decision: the peer identity is passed alongside the requested-by name.
        var auth = await _authorizer.AuthorizeOperationAsync(peer, request.RequestedBy, request.Database, ct);
        if (!auth.Permitted)
        {
            _log($"REFUSED converge {request.Database} for '{request.RequestedBy}' " +
                 $"(peer uid {peer.UserId} pid {peer.ProcessId}): {auth.Reason}");
            // The authoriser's own fault code and reason are used when it supplies them;
            // NotAuthorised and a generic message fill in for a null.
            throw new ProvisioningRefusedException(auth.FaultCode ?? ProvisioningFaultCode.NotAuthorised, auth.Reason ?? "not authorised");
        }

        // Busy is checked after authorisation, so an unauthorised caller gets a refusal, never a
        // hint about whether the database is in use.
        if (_operations.IsBusy(request.Database))
            throw new ProvisioningRefusedException(ProvisioningFaultCode.Conflict, "another operation is already working on " + request.Database);

        // The operation is created only after authorisation and the busy check have both passed,
        // so a refused request leaves no record for a later retry to find.
        var operation = _operations.Create(request.RequestId, request.Database, request.RequestedBy);
        _log($"ACCEPTED converge {request.Database} for '{request.RequestedBy}' " +
             $"(peer uid {peer.UserId} pid {peer.ProcessId}) as {operation.OperationId}");

        // Returns immediately; the engine runs in the background and the caller polls. Detached
        // from the request's cancellation ON PURPOSE: a client disconnect must not abort a
        // half-done converge.
        _ = Task.Run(() => RunAsync(operation, request), CancellationToken.None);

        return new OperationHandle(operation.OperationId, operation.StartedAt, operation.State);
    }

    /// <summary>
    /// Recreate is always refused, before any authorisation or idempotency check.
    /// </summary>
    public Task<OperationHandle> SubmitRecreateAsync(RecreateDatabaseRequest request, CancellationToken ct = default)
        => throw new ProvisioningRefusedException(ProvisioningFaultCode.Refused,
            "recreate is not implemented in this build");

    /// <summary>
    /// An unknown id becomes a NotFound fault, so a stale or mistyped handle never yields a null
    /// status.
    /// </summary>
    public Task<OperationStatus> GetOperationAsync(string operationId, CancellationToken ct = default)
        => Task.FromResult(_operations.Find(operationId)
            ?? throw new ProvisioningRefusedException(ProvisioningFaultCode.NotFound, "no operation " + operationId));

    public Task<IReadOnlyList<OperationStatus>> ListRecentOperationsAsync(int limit = 50, CancellationToken ct = default)
        => Task.FromResult(_operations.Recent(limit));

    private async Task RunAsync(OperationStatus operation, ConvergeDatabaseRequest request)
    {
        // The Running state is recorded before the engine starts, so a poll between acceptance and
        // the first outcome sees Running rather than the state Create left.
        _operations.Update(operation with { State = OperationState.Running });
        try
        {
            // The engine gets CancellationToken.None, like the Task.Run that started it, so
            // nothing outside the daemon can stop a converge partway.
            var result = await _engine.ConvergeAsync(request.Database, request.DisplayName, request.DryRun, CancellationToken.None);
            _operations.Update(operation with
            {
                State = result.Succeeded ? OperationState.Succeeded : OperationState.Failed,
                Outcomes = result.Outcomes,
                FinalStatus = result.FinalStatus,
                Fault = result.Fault,
                CompletedAt = DateTimeOffset.UtcNow,
            });
            // The log line follows the store update, so an operation recorded as finished may not
            // yet have its log entry.
            _log($"{(result.Succeeded ? "COMPLETED" : "FAILED")} {operation.OperationId} {request.Database} for '{request.RequestedBy}'");
        }
        catch (Exception ex)
        {
            // A converge the engine could not express as an outcome.
            _operations.Update(operation with
            {
                State = OperationState.Failed,
                Fault = new ProvisioningFault { Code = ProvisioningFaultCode.Refused, Message = ex.Message },
                CompletedAt = DateTimeOffset.UtcNow,
            });
            _log($"FAILED {operation.OperationId} {request.Database}: {ex}");
        }
    }
}

/// <summary>
/// A refusal that crosses the wire as a structured fault rather than as transport trouble.
/// </summary>
internal sealed class ProvisioningRefusedException : Exception
{
    public ProvisioningFaultCode Code { get; }

    public ProvisioningRefusedException(ProvisioningFaultCode code, string message) : base(message)
    {
        Code = code;
    }
}
