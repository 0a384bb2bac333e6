using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents a row in the bankbal table.
/// </summary>
[Table("bankbal")]
public class BankBalance
{
    /// <summary>
    /// Company identifier.
    /// </summary>
    /// <example>1</example>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Bank identifier.
    /// </summary>
    /// <example>AN</example>
    [Column("bank_id")]
    public required string BankId { get; set; }

    /// <summary>
    /// Currency Audit
    /// </summary>
    /// <example>GBP</example>
    [Column("currency_223")]
    public string Currency223 { get; set; }

    /// <summary>
    /// Business cash receipts.
    /// </summary>
    /// <example>1531732.45</example>
    [Column("cash_receipts")]
    public decimal? CashReceipts { get; set; }

    /// <summary>
    /// Business cash payments.
    /// </summary>
    /// <example>990701.97</example>
    [Column("cash_payments")]
    public decimal? CashPayments { get; set; }

    /// <summary>
    /// Journal receipts.
    /// </summary>
    /// <example>4334120.14</example>
    [Column("jnl_receipts")]
    public decimal? JournalReceipts { get; set; }

    /// <summary>
    /// Journal payments.
    /// </summary>
    /// <example>902750.04</example>
    [Column("jnl_payments")]
    public decimal? JournalPayments { get; set; }

    /// <summary>
    /// Outstanding payments.
    /// </summary>
    /// <example>1269474.70</example>
    [Column("unpresented")]
    public decimal? Unpresented { get; set; }

    /// <summary>
    /// FX business cash receipts.
    /// </summary>
    /// <example>1531733.00</example>
    [Column("fx_cash_receipts")]
    public decimal? FxCashReceipts { get; set; }

    /// <summary>
    /// FX business cash payments.
    /// </summary>
    /// <example>990702.00</example>
    [Column("fx_cash_payments")]
    public decimal? FxCashPayments { get; set; }

    /// <summary>
    /// FX outstanding payments.
    /// </summary>
    /// <example>1269475.00</example>
    [Column("fx_unpresented")]
    public decimal? FxUnpresented { get; set; }

    /// <summary>
    /// Configures Entity Framework Core mapping for the <see cref="BankBalance"/> type.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    /// <example>
    /// <code>
    /// protected override void OnModelCreating(ModelBuilder modelBuilder)
    /// {
    ///     BankBalance.ConfigureModelBuilder(modelBuilder);
    /// }
    /// </code>
    /// </example>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // One balance row exists per company and bank pair; there is no relation to banks
        // configured here, so EF Core does not enforce that the bank exists.
        modelBuilder.Entity<BankBalance>(entity =>
        {
            entity.ToTable("bankbal");
            // Key order is company then bank, which is also the column order of the composite
            // primary key index.
            entity.HasKey(e => new { e.CompanyId, e.BankId });

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.BankId)
                .HasColumnName("bank_id")
                .HasMaxLength(2);

            entity.Property(e => e.Currency223)
                .HasColumnName("currency_223")
                .HasMaxLength(3);

            // All amounts are nullable, so a missing figure reads as null rather than 0 and sums
            // over these columns skip it unless null is handled.
            entity.Property(e => e.CashReceipts)
                .HasColumnName("cash_receipts")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.CashPayments)
                .HasColumnName("cash_payments")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.JournalReceipts)
                .HasColumnName("jnl_receipts")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.JournalPayments)
                .HasColumnName("jnl_payments")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Unpresented)
                .HasColumnName("unpresented")
                .HasColumnType("numeric(20,2)");

            // The FX columns share the same scale of two places as the base amounts, so a value
            // such as 1531733.00 is stored with both decimals.
            entity.Property(e => e.FxCashReceipts)
                .HasColumnName("fx_cash_receipts")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.FxCashPayments)
                .HasColumnName("fx_cash_payments")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.FxUnpresented)
                .HasColumnName("fx_unpresented")
                .HasColumnType("numeric(20,2)");
        });
    }
}
