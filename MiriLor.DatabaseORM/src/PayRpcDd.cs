/*
 * Maps each row of the payrpcdd table to a PayRpcDd object for Entity Framework Core. The column
 * attributes on the properties name the columns. ConfigureModelBuilder then sets the composite
 * key, the text lengths, the numeric and date column types, and converters that mark dates as UTC.
 * That method must be run while the model is being built, because the attributes alone give the
 * entity no key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Direct-debit line, one per RpcId and PaySequence pair.
/// </summary>
[Table("payrpcdd")]
public class PayRpcDd
{
    /// <summary>
    /// First half of the composite key, up to six characters. The attribute and HasColumnName name
    /// the same column, and the fluent call wins if the two ever differ.
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }                 // PK

    /// <summary>
    /// Second half of the key, up to four characters. Because the property is required, every
    /// object initializer must set it.
    /// </summary>
    [Column("payseq")]
    public required string PaySequence { get; set; }           // PK

    [Column("account_name")]
    public string? AccountName { get; set; }

    [Column("lodgement_ref")]
    public string? LodgementReference { get; set; }

    [Column("deposit_new_fl")]
    public string? DepositNewFlag { get; set; }

    /// <summary>
    /// Stored as numeric(20,2), so PostgreSQL rounds extra decimals on write. For example, 12.345
    /// is stored as 12.35.
    /// </summary>
    [Column("value")]
    public decimal? Value { get; set; }

    [Column("max_value")]
    public decimal? MaxValue { get; set; }

    /// <summary>
    /// Goes through the converter below. A Local value at 23:30 is written as that same calendar
    /// day and read back as midnight of that day with Kind Utc.
    /// </summary>
    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    [Column("end_date")]
    public DateTime? EndDate { get; set; }

    [Column("value_paid_sofar")]
    public decimal? ValuePaidSoFar { get; set; }

    [Column("nfolio_note_229")]
    public string? NfolioNote229 { get; set; }

    [Column("note_229_t")]
    public string? Note229T { get; set; }

    [Column("on_off_fl")]
    public string? OnOffFlag { get; set; }

    [Column("transaction_type")]
    public string? TransactionType { get; set; }

    [Column("delete_fl")]
    public string? DeleteFlag { get; set; }

    [Column("bb_id")]
    public string? BankBranchId { get; set; }

    [Column("account_id")]
    public string? AccountId { get; set; }


    
    /// <summary>
    /// Takes the context's ModelBuilder. Without this call, no property carries a key attribute or
    /// matches EF's Id naming convention, so the entity has no key. The lengths, numeric types and
    /// date conversions below would also not be applied.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayRpcDd>(entity =>
        {
            // Composite key; PaySequence is text, so sequences sort as strings ("10" before "9").
            entity.HasKey(e => new { e.RpcId, e.PaySequence });

            // HasMaxLength sets the column length that EF uses when it creates the schema. EF does
            // not trim longer strings before writing them.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            entity.Property(e => e.PaySequence)
                .HasColumnName("payseq")
                .HasMaxLength(4)
                .IsRequired();

            entity.Property(e => e.AccountName)
                .HasColumnName("account_name")
                .HasMaxLength(32);

            entity.Property(e => e.LodgementReference)
                .HasColumnName("lodgement_ref")
                .HasMaxLength(18);

            entity.Property(e => e.DepositNewFlag)
                .HasColumnName("deposit_new_fl")
                .HasMaxLength(1);

            // Money columns keep two decimals and up to 18 digits before the point.
            entity.Property(e => e.Value)
                .HasColumnName("value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.MaxValue)
                .HasColumnName("max_value")
                .HasColumnType("numeric(20,2)");

            // Npgsql rejects non-UTC DateTime values in some column mappings, so writes mark Local
            // or Unspecified kinds as UTC without shifting them, keeping the calendar date. Reads
            // mark the value UTC without shifting it. Because the column is date, the time is
            // dropped.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : null);

            // Same conversion as StartDate; keep both in step.
            entity.Property(e => e.EndDate)
                .HasColumnName("end_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : null);

            // Uses the same numeric(20,2) type as Value and MaxValue, so all three round the same
            // way.
            entity.Property(e => e.ValuePaidSoFar)
                .HasColumnName("value_paid_sofar")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.NfolioNote229)
                .HasColumnName("nfolio_note_229")
                .HasMaxLength(9);

            entity.Property(e => e.Note229T)
                .HasColumnName("note_229_t")
                .HasMaxLength(40);

            entity.Property(e => e.OnOffFlag)
                .HasColumnName("on_off_fl")
                .HasMaxLength(1);

            // Transaction type is the only two-character code; other flags hold one character.
            entity.Property(e => e.TransactionType)
                .HasColumnName("transaction_type")
                .HasMaxLength(2);

            // One-character flag. This method sets no query filter on it, so it has no effect on
            // what queries return.
            entity.Property(e => e.DeleteFlag)
                .HasColumnName("delete_fl")
                .HasMaxLength(1);

            entity.Property(e => e.BankBranchId)
                .HasColumnName("bb_id")
                .HasMaxLength(6);

            // Ten-character account id, stored next to the six-character branch id above.
            entity.Property(e => e.AccountId)
                .HasColumnName("account_id")
                .HasMaxLength(10);
        });
    }
}
