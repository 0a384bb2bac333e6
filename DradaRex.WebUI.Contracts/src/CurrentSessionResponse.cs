/*
 * A session's state: a required username, an active flag and an optional database.
 */
namespace DradaRex.WebUI.Contracts;

public sealed record CurrentSessionResponse
{
    public required string Username { get; init; }

    public bool IsActive { get; init; }

    public string? ActiveDatabase { get; init; }
}
