/*
 * Maps one row of the fx_sum table to an EF Core entity. Each row holds two factors and eight
 * amounts, four of them in a base_ form, for a given company, bank, currency and as-at date. The
 * attributes name the table and columns. The static ConfigureModelBuilder repeats those names on a
 * ModelBuilder passed in, and adds the key, text lengths, numeric precision and the date
 * conversion. Where both set something, EF Core applies the fluent setting.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("fx_sum")]
public class ForeignExchangeSummary
{
    /// <summary>
    /// The four required key members must be set in any object initializer or the code does not
    /// compile. CompanyId, BankId and Currency223 are limited below to 1, 2 and 3 characters.
    /// </summary>
    [Column("company")] public required string CompanyId { get; set; }
    [Column("bank_id")] public required string BankId { get; set; }
    [Column("currency_223")] public required string Currency223 { get; set; }

    [Column("asat_date")] public required DateTime AsAtDate { get; set; }

    /// <summary>
    /// The factors and amounts are non-nullable decimals, so any value not set is saved as 0 rather
    /// than null.
    /// </summary>
    [Column("factor_rec")]
    public decimal ReceivableFactor { get; set; }

    [Column("factor_pay")]
    public decimal PayableFactor { get; set; }

    [Column("amount_drawn")]
    public decimal AmountDrawn { get; set; }

    [Column("amount_presented")]
    public decimal AmountPresented { get; set; }

    [Column("amount_invoiced")]
    public decimal AmountInvoiced { get; set; }

    [Column("amount_received")]
    public decimal AmountReceived { get; set; }

    [Column("base_amount_drawn")]
    public decimal BaseAmountDrawn { get; set; }

    [Column("base_amount_presented")]
    public decimal BaseAmountPresented { get; set; }

    [Column("base_amount_invoiced")]
    public decimal BaseAmountInvoiced { get; set; }

    [Column("base_amount_received")]
    public decimal BaseAmountReceived { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ForeignExchangeSummary>(entity =>
        {
            entity.ToTable("fx_sum");
            // AsAtDate is part of the key, so each combination of company, bank and currency holds
            // at most one row per stored date.
            entity.HasKey(e => new { e.CompanyId, e.BankId, e.Currency223, e.AsAtDate });

            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.Currency223).HasColumnName("currency_223").HasMaxLength(3);
            // The column is a date, so any time of day is dropped on save. Local and Unspecified
            // values are only marked UTC first, without shifting, so 00:30 local at UTC+10 is
            // stored as that same day.
            entity.Property(e => e.AsAtDate).HasColumnName("asat_date").HasColumnType("date")
                .HasConversion(v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc), v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            // numeric(10,5) keeps five decimal places and so at most five digits before the point:
            // 12345.12345 fits but 123456 does not.
            entity.Property(e => e.ReceivableFactor).HasColumnName("factor_rec").HasColumnType("numeric(10,5)");
            entity.Property(e => e.PayableFactor).HasColumnName("factor_pay").HasColumnType("numeric(10,5)");
            // numeric(20,2) allows 18 digits before the point and 2 after, and the same type is
            // used for all eight amount columns.
            entity.Property(e => e.AmountDrawn).HasColumnName("amount_drawn").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AmountPresented).HasColumnName("amount_presented").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AmountInvoiced).HasColumnName("amount_invoiced").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AmountReceived).HasColumnName("amount_received").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountDrawn).HasColumnName("base_amount_drawn").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountPresented).HasColumnName("base_amount_presented").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountInvoiced).HasColumnName("base_amount_invoiced").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountReceived).HasColumnName("base_amount_received").HasColumnType("numeric(20,2)");
        });
    }
}
