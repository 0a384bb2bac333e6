namespace DradaRex.WebUI.Contracts;

/// <summary>
/// Response for a create / duplicate database request: one ticket per database a
/// provisioning operation was scheduled for.
/// </summary>
public sealed record SaveContractDatabasesResponse
{
    /// <summary>
    /// Defaults to an empty list, so readers see no entries rather than null when nothing was
    /// scheduled.
    /// </summary>
    public IReadOnlyList<ProvisioningTicket> Provisioning { get; init; } = [];

    /// <summary>
    /// The server's refusal, when the save was not accepted; <c>null</c> on success.
    /// </summary>
    public string? Error { get; init; }
}

/// <summary>
/// Identifies one database's provisioning operation so the caller can poll its progress.
/// </summary>
public sealed record ProvisioningTicket
{
    /// <summary>
    /// Database and Name form the same pair as in ContractDatabaseInfo; both default to empty
    /// rather than null.
    /// </summary>
    public string Database { get; init; } = string.Empty;

    public string Name { get; init; } = string.Empty;

    /// <summary>
    /// The provisioning operation id used to poll its progress.
    /// </summary>
    public string OperationId { get; init; } = string.Empty;

    /// <summary>
    /// True when no new operation was scheduled because one was already running
    /// (the <see cref="OperationId"/> refers to the existing operation).
    /// </summary>
    public bool WasAlreadyRunning { get; init; }
}

/// <summary>
/// Progress of a single provisioning operation.
/// </summary>
public sealed record ProvisioningProgress
{
    /// <summary>
    /// The same id that ProvisioningTicket.OperationId hands out for polling.
    /// </summary>
    public string OperationId { get; init; } = string.Empty;

    public string Database { get; init; } = string.Empty;

    /// <summary>
    /// The operation's overall state.
    /// </summary>
    public string State { get; init; } = string.Empty;

    /// <summary>
    /// Friendly name of the step currently running.
    /// </summary>
    public string CurrentStep { get; init; } = string.Empty;

    public string Message { get; init; } = string.Empty;

    /// <summary>
    /// True once the operation has finished.
    /// </summary>
    public bool IsFinished { get; init; }

    /// <summary>
    /// Detailed step lines of the operation.
    /// </summary>
    public IReadOnlyList<ProvisioningStepLine> Steps { get; init; } = [];
}

/// <summary>
/// One entry of ProvisioningProgress.Steps. Its State belongs to this step alone, apart from the
/// operation's overall State.
/// </summary>
public sealed record ProvisioningStepLine
{
    public string Step { get; init; } = string.Empty;

    public string State { get; init; } = string.Empty;

    public string Detail { get; init; } = string.Empty;
}
