using System.ComponentModel.DataAnnotations;

namespace MiriLor.DatabaseORM.Utilities;

/// <summary>
/// Contract database data structure.
/// </summary>
public record ContractDatabase
{
    /// <summary>
    /// Database.
    /// </summary>
    public string Database { get; set; } = string.Empty;
    
    /// <summary>
    /// Name.
    /// </summary>
    public string Name { get; set; } = string.Empty;
}
