using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Class holding data about foreign exchanges.
/// </summary>
/// <remarks>
/// Records foreign exchange rates used for currency conversion, including company, bank, currency type, date, and exchange factors.
/// </remarks>
[Table("fx")]
public class ForeignExchange
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ForeignExchange"/> class with default values.
    /// </summary>
    [UsedImplicitly]
    public ForeignExchange()
    {
    }

    /// <summary>
    /// Gets or sets the unique identifier for the company.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for the bank.
    /// </summary>
    [Column("bank_id")]
    public required string BankId { get; set; }

    /// <summary>
    /// Gets or sets the ISO 4217 currency code for the foreign exchange rate.
    /// </summary>
    [Column("currency_223")]
    public required string Currency223 { get; set; }

    /// <summary>
    /// Gets or sets the date as of which this exchange rate is effective.
    /// </summary>
    [Column("asat_date")]
    public DateTime AsAtDate { get; set; }

    /// <summary>
    /// Gets or sets the exchange rate factor applied to receivables.
    /// </summary>
    [Column("factor_rec")]
    public decimal ReceivableFactor { get; set; }

    /// <summary>
    /// Gets or sets the exchange rate factor applied to payables.
    /// </summary>
    [Column("factor_pay")]
    public decimal PayableFactor { get; set; }

    /// <summary>
    /// Gets or sets the user ID for the most recent modification.
    /// </summary>
    [Column("rpc_mod")]
    public string RpcMod { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the timestamp of the most recent modification.
    /// </summary>
    [Column("mod_date")]
    public DateTime? ModDate { get; set; }

    /// <summary>
    /// Gets or sets the exchange rate factor applied to general ledger entries.
    /// </summary>
    [Column("factor_gl")]
    public decimal GlFactor { get; set; }

    /// <summary>
    /// Configures the Entity Framework Core model for storing foreign exchange rates.
    /// </summary>
    /// <param name="modelBuilder">The model builder to configure.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        //  Configure the entity.

        modelBuilder.Entity<ForeignExchange>(entity =>
        {
            // The Fluent API mappings here take precedence over the Table and Column attributes,
            // so a renamed table or column has to be changed in both places or the attributes
            // become misleading.
            entity.ToTable("fx");
            // One rate row per company, bank, currency and day. Adding a second rate for the same
            // day updates the existing key instead of inserting a new row, and a duplicate insert
            // fails.
            entity.HasKey(e => new { e.CompanyId, e.BankId, e.Currency223, e.AsAtDate });

            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.Currency223).HasColumnName("currency_223").HasMaxLength(3);
            // A "date" column drops the time of day. A non-UTC date is marked as UTC without
            // shifting its clock time, so the calendar day given is the day stored and keyed.
            entity.Property(e => e.AsAtDate).HasColumnName("asat_date").HasColumnType("date")
                .HasConversion(v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            // numeric(10,5) holds five integer digits and five decimals, so the largest value is
            // 99999.99999. A factor of 1.234567 is rounded to 1.23457 on save.
            entity.Property(e => e.ReceivableFactor).HasColumnName("factor_rec").HasColumnType("numeric(10,5)");
            entity.Property(e => e.PayableFactor).HasColumnName("factor_pay").HasColumnType("numeric(10,5)");
            // This holds at most six characters, while the property defaults to an empty string
            // rather than null.
            entity.Property(e => e.RpcMod).HasColumnName("rpc_mod").HasMaxLength(6);
            // Null stays null in both directions. Values read back are marked as UTC but always
            // carry midnight, because the column is a date.
            entity.Property(e => e.ModDate).HasColumnName("mod_date").HasColumnType("date")
                // Mark DateTime as UTC, without shifting it, when writing to the database.
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    // Specify DateTimeKind.Utc when reading from the database.
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : default);
            // This has the same precision limit as the receivable and payable factors.
            entity.Property(e => e.GlFactor).HasColumnName("factor_gl").HasColumnType("numeric(10,5)");
        });
    }
}
