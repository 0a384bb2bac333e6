/*
 * Maps the ddbatch table to an Entity Framework Core entity that describes one direct debit batch.
 * It records who created the batch and when, its description and trace account, totals for value,
 * credit, debit and cancelled value, a record count and the cheque number range it covers. Rows
 * are identified by batch number and bank id together, the same pair each DirectDebit row carries,
 * though no relationship between the two entities is configured. ConfigureModelBuilder repeats the
 * attribute column names, adds lengths, numeric precision and the date conversion, and applies
 * only when called with the context's ModelBuilder.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ddbatch")]
public class DirectDebitBatch
{
    #region Composite Primary Key

    /// <summary>
    /// Both key parts must be set in the initializer; a batch number alone is not unique, so the
    /// same number may appear under different bank ids.
    /// </summary>
    [Column("batch_no")]
    public required string BatchNumber { get; set; }

    [Column("bank_id")]
    public required string BankId { get; set; }

    #endregion

    /// <summary>
    /// Non-key strings default to an empty string rather than null, so a batch saved without
    /// setting them writes empty text into these columns.
    /// </summary>
    [Column("company")]
    public string Company { get; set; } = string.Empty;

    [Column("reel")]
    public string ReelSequenceNumber { get; set; } = string.Empty;

    [Column("user_bank3")]
    public string UserBank3 { get; set; } = string.Empty;

    [Column("user_name")]
    public string UserName { get; set; } = string.Empty;

    [Column("user_id")]
    public string UserId { get; set; } = string.Empty;

    [Column("des")]
    public string Description { get; set; } = string.Empty;

    [Column("process_date")]
    public DateTime? ProcessDate { get; set; }

    [Column("trace_bsb")]
    public string TraceBsb { get; set; } = string.Empty;

    [Column("value")]
    public decimal Value { get; set; }

    [Column("credit")]
    public decimal Credit { get; set; }

    [Column("debit")]
    public decimal Debit { get; set; }

    [Column("records")]
    public int Records { get; set; }

    [Column("create_date")]
    public DateTime? CreateDate { get; set; }

    [Column("create_time")]
    public string CreateTime { get; set; } = string.Empty;

    [Column("rpc_creator")]
    public string RpcCreator { get; set; } = string.Empty;

    [Column("start_chqno")]
    public string StartChequeNumber { get; set; } = string.Empty;

    [Column("end_chqno")]
    public string EndChequeNumber { get; set; } = string.Empty;

    [Column("cancel_value")]
    public decimal CancelValue { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<DirectDebitBatch>(entity =>
        {
            entity.ToTable("ddbatch");
            // An anonymous type builds the composite key, and the key columns follow the order
            // listed, with batch number first.
            entity.HasKey(e => new { e.BatchNumber, e.BankId });

            entity.Property(e => e.BatchNumber).HasColumnName("batch_no").HasMaxLength(6);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.Company).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.ReelSequenceNumber).HasColumnName("reel").HasMaxLength(6);
            entity.Property(e => e.UserBank3).HasColumnName("user_bank3").HasMaxLength(3);
            entity.Property(e => e.UserName).HasColumnName("user_name").HasMaxLength(26);
            entity.Property(e => e.UserId).HasColumnName("user_id").HasMaxLength(6);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(12);
            // Same UTC conversion as the other date columns: non-UTC input is marked Utc without
            // shifting before the time part is dropped, and reads come back marked Utc at midnight.
            entity.Property(e => e.ProcessDate).HasColumnName("process_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.TraceBsb).HasColumnName("trace_bsb").HasMaxLength(7);
            // Money columns use numeric(20,2), which allows two decimal places and at most 18
            // digits before the point.
            entity.Property(e => e.Value).HasColumnName("value").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Credit).HasColumnName("credit").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Debit).HasColumnName("debit").HasColumnType("numeric(20,2)");
            // Records is an int stored as numeric(6,0), so counts above 999999 do not fit.
            entity.Property(e => e.Records).HasColumnName("records").HasColumnType("numeric(6,0)");
            // CreateDate uses the same conversion as ProcessDate, so both read back marked Utc and
            // a null date stays null.
            entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // The creation time is kept as text of up to 8 characters beside the date-only
            // CreateDate, so a caller needs both fields to get a full moment.
            entity.Property(e => e.CreateTime).HasColumnName("create_time").HasMaxLength(8);
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
            // Both ends of the cheque range have the same length of 8 as DirectDebit.ChequeNumber,
            // so any debit's cheque number fits either bound without change.
            entity.Property(e => e.StartChequeNumber).HasColumnName("start_chqno").HasMaxLength(8);
            entity.Property(e => e.EndChequeNumber).HasColumnName("end_chqno").HasMaxLength(8);
            entity.Property(e => e.CancelValue).HasColumnName("cancel_value").HasColumnType("numeric(20,2)");
        });
    }
}
