/*
 * The membership a group returns and the change sent back for it, as names to add and names to
 * remove.
 */
namespace DradaRex.WebUI.Contracts;

public sealed record GroupMembership
{
    public IReadOnlyList<string> Members { get; init; } = [];

    public IReadOnlyList<string> AvailableUsers { get; init; } = [];
}

public sealed record GroupMembershipUpdate
{
    public IReadOnlyList<string> Add { get; init; } = [];

    public IReadOnlyList<string> Remove { get; init; } = [];
}
