/*
 * Single-letter codes tag budget records and contract variations; ValidTypes collects both
 * accepted codes.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

public static class BudgetRecordTypes
{
    public const string BudgetRecord = "B";
    public const string ContractVariation = "C";
    public static readonly string[] ValidTypes = { BudgetRecord, ContractVariation };
}
