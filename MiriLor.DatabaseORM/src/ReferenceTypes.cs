namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Contains constants that identify the type of an allocation item from the 'Ref' column.
/// This is primarily used in Claim (AR Base) records.
/// </summary>
public static class ReferenceTypes
{
    /// <summary>
    /// Claim.
    /// </summary>
    public const string Claim = "C";

    /// <summary>
    /// Variations.
    /// </summary>
    public const string Vary = "V";

    /// <summary>
    /// Risk.
    /// </summary>
    public const string Risk = "R";

    /// <summary>
    /// All valid reference types, excluding blank/null.
    /// </summary>
    public static readonly string[] ValidTypes = [Claim, Vary, Risk];
}
