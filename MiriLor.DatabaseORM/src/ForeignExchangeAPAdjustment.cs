using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Class holding data about foreign exchange accounts payable adjustments.
/// </summary>
/// <remarks>
/// Records foreign exchange impacts on outstanding payables from checks drawn, including payment amounts in both foreign and base currencies.
/// </remarks>
[Table("fx_ap_adj")]
public class ForeignExchangeAPAdjustment
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ForeignExchangeAPAdjustment"/> class with default values.
    /// </summary>
    [UsedImplicitly]
    public ForeignExchangeAPAdjustment()
    {
    }

    /// <summary>
    /// Gets or sets the unique identifier for the company.
    /// </summary>
    [Column("company")]
    public string CompanyId { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the unique identifier for the bank.
    /// </summary>
    [Column("bank_id")]
    public string BankId { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the ISO 4217 currency code.
    /// </summary>
    [Column("currency_223")]
    public string Currency223 { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the date as of which the foreign exchange impact is effective.
    /// </summary>
    [Column("asat_date")]
    public DateTime AsAtDate { get; set; }

    /// <summary>
    /// Gets or sets the check number associated with the payable.
    /// </summary>
    [Column("chqno")]
    public string ChequeNumber { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the check date associated with the payable.
    /// </summary>
    [Column("chqdate")]
    public DateTime? ChequeDate { get; set; }

    /// <summary>
    /// Gets or sets the amount drawn in the foreign currency.
    /// </summary>
    [Column("amount_drawn")]
    public decimal AmountDrawn { get; set; }

    /// <summary>
    /// Gets or sets the amount presented in the foreign currency.
    /// </summary>
    [Column("amount_presented")]
    public decimal AmountPresented { get; set; }

    /// <summary>
    /// Gets or sets the amount drawn converted to the base currency.
    /// </summary>
    [Column("base_amount_drawn")]
    public decimal BaseAmountDrawn { get; set; }

    /// <summary>
    /// Gets or sets the amount presented converted to the base currency.
    /// </summary>
    [Column("base_amount_presented")]
    public decimal BaseAmountPresented { get; set; }

    /// <summary>
    /// Configures the Entity Framework Core model for storing payables-related foreign exchange adjustments.
    /// </summary>
    /// <param name="modelBuilder">The model builder to configure.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        //  Configure the entity.

        modelBuilder.Entity<ForeignExchangeAPAdjustment>(entity =>
        {
            entity.ToTable("fx_ap_adj");
            // The cheque number is part of the key, so each cheque gets one adjustment row per
            // company, bank, currency and as-at date. All key properties default to an empty
            // string, and an entity whose key fields are left unset saves with those empty values.
            entity.HasKey(e => new { e.CompanyId, e.BankId, e.Currency223, e.AsAtDate, e.ChequeNumber });

            // These lengths match the rate table, which keeps the company, bank and currency parts
            // of the key comparable across the two tables.
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.Currency223).HasColumnName("currency_223").HasMaxLength(3);
            // A local or unspecified value keeps its own calendar date and is not shifted to UTC
            // before the date is truncated.
            entity.Property(e => e.AsAtDate).HasColumnName("asat_date").HasColumnType("date")
                .HasConversion(v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            // The column holds at most eight characters, and a longer cheque number fails on save.
            entity.Property(e => e.ChequeNumber).HasColumnName("chqno").HasMaxLength(8);
            // Only the calendar date is kept. A null cheque date is stored as null.
            entity.Property(e => e.ChequeDate).HasColumnName("chqdate").HasColumnType("date")
                // Mark DateTime as UTC, without shifting it, when writing to the database.
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    // Specify DateTimeKind.Utc when reading from the database.
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : default);
            // numeric(20,2) keeps two decimals, so 10.005 is rounded to 10.01 on save. The foreign
            // and base amounts are stored separately and are not derived from each other here.
            entity.Property(e => e.AmountDrawn).HasColumnName("amount_drawn").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AmountPresented).HasColumnName("amount_presented").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountDrawn).HasColumnName("base_amount_drawn").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountPresented).HasColumnName("base_amount_presented").HasColumnType("numeric(20,2)");
        });
    }
}
