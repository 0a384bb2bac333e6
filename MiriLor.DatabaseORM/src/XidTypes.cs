/*
 * Holds the one-letter type codes and gathers them into ValidTypes for checking.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

public static class XidTypes
{
    public const string Organisation = "O";
    public const string Rpc = "R";

    public static readonly string[] ValidTypes = [Organisation, Rpc];
}
