/*
 * Lists the databases and the current one; both default to empty rather than null.
 */
namespace DradaRex.WebUI.Contracts;

public sealed record DatabaseList
{
    public IReadOnlyList<ContractDatabaseInfo> Databases { get; init; } = [];

    public string Current { get; init; } = string.Empty;
}

public sealed record ContractDatabaseInfo
{
    /// <summary>
    /// Settable, unlike DatabaseList's init-only properties.
    /// </summary>
    public string Database { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;
}
