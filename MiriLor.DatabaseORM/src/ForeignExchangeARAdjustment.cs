using JetBrains.Annotations;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Class holding data about foreign exchange accounts receivable adjustments.
/// </summary>
/// <remarks>
/// Records foreign exchange impacts on outstanding receivables, including invoice amounts in both foreign and base currencies.
/// </remarks>
[Table("fx_ar_adj")]
public class ForeignExchangeARAdjustment
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ForeignExchangeARAdjustment"/> class with default values.
    /// </summary>
    [UsedImplicitly]
    public ForeignExchangeARAdjustment()
    {
    }

    /// <summary>
    /// Gets or sets the unique identifier for the company.
    /// </summary>
    [Column("company")]
    public required string Company { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for the bank.
    /// </summary>
    [Column("bank_id")]
    public required string BankId { get; set; }

    /// <summary>
    /// Gets or sets the ISO 4217 currency code.
    /// </summary>
    [Column("currency_223")]
    public required string Currency223 { get; set; }

    /// <summary>
    /// Gets or sets the date as of which the foreign exchange impact is effective.
    /// </summary>
    [Column("asat_date")]
    public required DateTime AsAtDate { get; set; }

    /// <summary>
    /// Gets or sets the cross-referenced accounts receivable folio identifier.
    /// </summary>
    [Column("vfolio_arrecv_xref")]
    public required string ArReceivableFolioXref { get; set; }

    /// <summary>
    /// Gets or sets the invoice date.
    /// </summary>
    [Column("invdate")]
    public DateTime? InvoiceDate { get; set; }

    /// <summary>
    /// Gets or sets the amount invoiced in the foreign currency.
    /// </summary>
    [Column("amount_invoiced")]
    public decimal AmountInvoiced { get; set; }

    /// <summary>
    /// Gets or sets the amount received in the foreign currency.
    /// </summary>
    [Column("amount_received")]
    public decimal AmountReceived { get; set; }

    /// <summary>
    /// Gets or sets the amount invoiced converted to the base currency.
    /// </summary>
    [Column("base_amount_invoiced")]
    public decimal BaseAmountInvoiced { get; set; }

    /// <summary>
    /// Gets or sets the amount received converted to the base currency.
    /// </summary>
    [Column("base_amount_received")]
    public decimal BaseAmountReceived { get; set; }

    /// <summary>
    /// Configures the Entity Framework Core model for storing receivables-related foreign exchange adjustments.
    /// </summary>
    /// <param name="modelBuilder">The model builder to configure.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        //  Configure the entity.

        modelBuilder.Entity<ForeignExchangeARAdjustment>(entity =>
        {
            entity.ToTable("fx_ar_adj");
            // Each receivable reference gets one adjustment row per company, bank, currency and
            // as-at date. A second row for the same reference on the same day collides with the
            // first.
            entity.HasKey(e => new
            {
                e.Company,
                e.BankId,
                e.Currency223,
                e.AsAtDate,
                e.ArReceivableFolioXref
            });

            // The property is named Company here but CompanyId in the other two entities, and it
            // maps to the same one-character "company" column.
            entity.Property(e => e.Company).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);
            entity.Property(e => e.Currency223).HasColumnName("currency_223").HasMaxLength(3);
            // A local or unspecified value is marked UTC without shifting before the date is
            // truncated, so it keeps its calendar day and the key it was given.
            entity.Property(e => e.AsAtDate).HasColumnName("asat_date").HasColumnType("date")
                .HasConversion(v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            // The column holds at most nine characters. As a required key part, it must be set
            // when the object is created.
            entity.Property(e => e.ArReceivableFolioXref).HasColumnName("vfolio_arrecv_xref").HasMaxLength(9);
            // Only the calendar date is kept. A null invoice date is stored as null.
            entity.Property(e => e.InvoiceDate).HasColumnName("invdate").HasColumnType("date")
                // Mark DateTime as UTC, without shifting it, when writing to the database.
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                    // Specify DateTimeKind.Utc when reading from the database.
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : default);
            // All four amounts use numeric(20,2), so anything beyond two decimals is rounded on
            // save. For example, 250.125 is stored as 250.13.
            entity.Property(e => e.AmountInvoiced).HasColumnName("amount_invoiced").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AmountReceived).HasColumnName("amount_received").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountInvoiced).HasColumnName("base_amount_invoiced").HasColumnType("numeric(20,2)");
            entity.Property(e => e.BaseAmountReceived).HasColumnName("base_amount_received").HasColumnType("numeric(20,2)");
        });
    }
}
