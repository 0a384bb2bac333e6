namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Valid record type values
/// </summary>
public static class RecordType
{
    /// <summary>
    /// I = Invoice
    /// </summary>
    public const string Invoice = "I";

    /// <summary>
    /// P = Paid
    /// </summary>
    public const string Paid = "P";

    /// <summary>
    /// B = Both
    /// </summary>
    public const string Both = "B";

    /// <summary>
    /// All valid record type values
    /// </summary>
    public static readonly string[] ValidTypes = [Invoice, Paid, Both];
}
