namespace DradaRex.WebUI.Contracts;

/// <summary>
/// The User Session Management view: the licence counts and the users of the active database.
/// </summary>
public sealed record UserSessionDashboard
{
    public IReadOnlyList<UserSessionInfo> Sessions { get; init; } = [];

    public int ActiveContractUsers { get; init; }

    public int TotalContractLicenses { get; init; }

    public int ActiveDbUsers { get; init; }

    public int TotalDbLicenses { get; init; }

    public string ActiveDatabase { get; init; } = string.Empty;
}

/// <summary>
/// One user's web session and desktop processes.
/// </summary>
public sealed record UserSessionInfo
{
    public string RpcId { get; init; } = string.Empty;

    public DateTime? LoginTime { get; init; }

    public DateTime? LastHeartbeat { get; init; }

    public int ProcessCount { get; init; }

    public IReadOnlyList<ProcessDetail> Processes { get; init; } = [];

    public string CurrentDatabase { get; init; } = string.Empty;

    public bool IsWebActive { get; init; }

    public bool CanTerminate { get; init; }

    public string TerminationDisabledReason { get; init; } = string.Empty;
}
