/*
 * Maps one row of the ddebit table to an Entity Framework Core entity keyed by cheque number,
 * holding the account details, amount, trace fields and cancel and include flags of a single
 * direct debit. The Column attributes and ConfigureModelBuilder name the same columns. The fluent
 * calls also set lengths, numeric precision and the date conversion, and they take effect only
 * when the method is called with the context's ModelBuilder. BatchNumber and BankId have the same
 * lengths as the batch table's key, but no relationship between the two is configured here.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ddebit")]
public class DirectDebit
{
    #region Primary Key

    /// <summary>
    /// Marked required, so every new instance must set a cheque number in its initializer; as the
    /// sole key it cannot repeat, so two debits with the same number cannot both be tracked or
    /// stored.
    /// </summary>
    [Column("chqno")]
    public required string ChequeNumber { get; set; }

    #endregion

    /// <summary>
    /// Who is required as well and, unlike the nullable strings that follow, is a non-nullable
    /// string, so EF Core maps its column as not null.
    /// </summary>
    [Column("who")]
    public required string Who { get; set; }

    [Column("from_s_p")]
    public string? FromType { get; set; }

    [Column("bsb")]
    public string? Bsb { get; set; }

    [Column("account")]
    public string? Account { get; set; }

    [Column("deposit_new_fl")]
    public string? DepositNewFlag { get; set; }

    [Column("tran_code")]
    public string? TransactionCode { get; set; }

    [Column("amount")]
    public decimal Amount { get; set; }

    [Column("account_name")]
    public string? AccountName { get; set; }

    [Column("lodgement_ref")]
    public string? LodgementReference { get; set; }

    [Column("trace_bsb")]
    public string? TraceBsb { get; set; }

    [Column("trace_account")]
    public string? TraceAccount { get; set; }

    [Column("remitter")]
    public string? Remitter { get; set; }

    [Column("wthtax")]
    public decimal WithholdingTax { get; set; }

    [Column("batch_no")]
    public string? BatchNumber { get; set; }

    [Column("bank_id")]
    public string? BankId { get; set; }

    [Column("cancel_fl")]
    public string? CancelFlag { get; set; }

    [Column("cancel_rpc")]
    public string? CancelRpc { get; set; }

    [Column("cancel_date")]
    public DateTime? CancelDate { get; set; }

    [Column("remit_date")]
    public DateTime? RemittanceDate { get; set; }

    [Column("include_fl")]
    public string? IncludeFlag { get; set; }

    [Column("payrun")]
    public int Payrun { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<DirectDebit>(entity =>
        {
            entity.ToTable("ddebit");
            // The fluent HasKey call is what makes this the key; the Column attributes above only
            // name columns and do not mark a key.
            entity.HasKey(e => e.ChequeNumber);

            entity.Property(e => e.ChequeNumber).HasColumnName("chqno").HasMaxLength(8);
            entity.Property(e => e.Who).HasColumnName("who").HasMaxLength(6);
            entity.Property(e => e.FromType).HasColumnName("from_s_p").HasMaxLength(1);
            entity.Property(e => e.Bsb).HasColumnName("bsb").HasMaxLength(7);
            entity.Property(e => e.Account).HasColumnName("account").HasMaxLength(9);
            entity.Property(e => e.DepositNewFlag).HasColumnName("deposit_new_fl").HasMaxLength(1);
            entity.Property(e => e.TransactionCode).HasColumnName("tran_code").HasMaxLength(2);
            // numeric(20,2) keeps two decimal places and at most 18 digits before the point.
            entity.Property(e => e.Amount).HasColumnName("amount").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AccountName).HasColumnName("account_name").HasMaxLength(32);
            entity.Property(e => e.LodgementReference).HasColumnName("lodgement_ref").HasMaxLength(18);
            entity.Property(e => e.TraceBsb).HasColumnName("trace_bsb").HasMaxLength(7);
            entity.Property(e => e.TraceAccount).HasColumnName("trace_account").HasMaxLength(9);
            entity.Property(e => e.Remitter).HasColumnName("remitter").HasMaxLength(19);
            // Scale zero means whole numbers only: a withholding tax of 12.5 does not keep its
            // fraction when stored, unlike Amount, which keeps two places.
            entity.Property(e => e.WithholdingTax).HasColumnName("wthtax").HasColumnType("numeric(20,0)");
            entity.Property(e => e.BatchNumber).HasColumnName("batch_no").HasMaxLength(6);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.CancelFlag).HasColumnName("cancel_fl").HasMaxLength(1);
            entity.Property(e => e.CancelRpc).HasColumnName("cancel_rpc").HasMaxLength(6);
            // The converter stores local or unspecified values marked Utc without shifting, so the
            // calendar day given is the day kept in this date column. Values read back are marked
            // Utc without shifting, which keeps round trips stable whatever kind callers pass.
            entity.Property(e => e.CancelDate).HasColumnName("cancel_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // Uses the same conversion as CancelDate: null passes through unchanged in both
            // directions, and any value read back is marked Utc.
            entity.Property(e => e.RemittanceDate).HasColumnName("remit_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.IncludeFlag).HasColumnName("include_fl").HasMaxLength(1);
            // An int stored as numeric(6,0), so only values from -999999 to 999999 fit the column.
            entity.Property(e => e.Payrun).HasColumnName("payrun").HasColumnType("numeric(6,0)");
        });
    }
}
