namespace MiriLor.Provisioning.Contracts;

/// <summary>
/// Identifies a connecting operating-system process.
/// </summary>
/// <remarks>
/// All three values come from the operating system at connection time, never from the
/// peer's own claims.
/// </remarks>
public sealed record PeerIdentity
{
    /// <summary>Gets the peer process id.</summary>
    public required int ProcessId { get; init; }

    /// <summary>Gets the effective user id.</summary>
    public required int UserId { get; init; }

    /// <summary>Gets the effective group id.</summary>
    public required int GroupId { get; init; }
}
