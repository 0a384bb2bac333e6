/*
 * Request naming the database to switch to; an unset name stays empty.
 */
namespace DradaRex.WebUI.Contracts;

public sealed record SwitchDatabaseRequest
{
    public string Database { get; init; } = string.Empty;
}
