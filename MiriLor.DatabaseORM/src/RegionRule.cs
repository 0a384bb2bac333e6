namespace MiriLor.DatabaseORM.Objects.Contract;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

/// <summary>
/// Represents a regional configuration rule, defining how VAT and Business Numbers
/// should be formatted or handled for a specific country and region.
/// </summary>
[Table("region_rules")]
public class RegionRule
{
    /// <summary>
    /// Gets or sets the 3-character country code (ISO 3166-1 alpha-3).
    /// </summary>
    /// <example>AUS</example>
    [Column("country_222")]
    public required string Country222 { get; set; }

    /// <summary>
    /// Gets or sets the region code (e.g., a state, province, or territory).
    /// </summary>
    [Column("region_221")]
    public string Region221 { get; set; } = "AA";

    /// <summary>
    /// Gets or sets the descriptive text for the Business Number.
    /// </summary>
    [Column("bn_desc")]
    public string? BusinessNumberDescription { get; set; }

    /// <summary>
    /// Gets or sets the formatting template for the Business Number.
    /// </summary>
    [Column("bn_format")]
    public string? BusinessNumberFormat { get; set; }

    /// <summary>
    /// Gets or sets the descriptive text for Value Added Tax (VAT).
    /// </summary>
    [Column("vat_desc")]
    public string? VatDescription { get; set; }

    /// <summary>
    /// Gets or sets the starting value for VAT 319.
    /// </summary>
    [Column("ap_vat_319_start")]
    public string? ApVat319Start { get; set; }

    /// <summary>
    /// Gets or sets the ending value for VAT 319.
    /// </summary>
    [Column("ap_vat_319_end")]
    public string? ApVat319End { get; set; }

    /// <summary>
    /// Gets or sets the starting value for VAT 321.
    /// </summary>
    [Column("ar_vat_321_start")]
    public string? ArVat321Start { get; set; }

    /// <summary>
    /// Gets or sets the ending value for VAT 321.
    /// </summary>
    [Column("ar_vat_321_end")]
    public string? ArVat321End { get; set; }

    /// <summary>
    /// Gets or sets the descriptive text for the Tax File Number (TFN).
    /// </summary>
    [Column("tfn_desc")]
    public string? TaxFileNumberDescription { get; set; }

    /// <summary>
    /// Gets or sets the formatting template for the Tax File Number.
    /// </summary>
    [Column("tfn_format")]
    public string? TaxFileNumberFormat { get; set; }

    #region Character-Based Configuration Options

    /// <summary>
    /// One-character flag; new rows default to "N", and the mapping caps it at one character.
    /// </summary>
    [Column("bn_concept")]
    public string BusinessNumberConcept { get; set; } = "N";

    /// <summary>
    /// One-character flag defaulting to "N"; a longer value exceeds the mapped length of 1.
    /// </summary>
    [Column("vat_on")]
    public string VatOn { get; set; } = "N";

    /// <summary>
    /// One-character flag defaulting to "N", limited to a single character by the mapping.
    /// </summary>
    [Column("withholding_on")]
    public string WithholdingOn { get; set; } = "N";

    /// <summary>
    /// One-character flag defaulting to "N"; kept to one character like the other flags in this
    /// region.
    /// </summary>
    [Column("tfn_concept")]
    public string TaxFileNumberConcept { get; set; } = "N";

    /// <summary>
    /// One-character flag defaulting to "N", mapped with a maximum length of 1.
    /// </summary>
    [Column("print_currency")]
    public string PrintCurrency { get; set; } = "N";

    #endregion

    /// <summary>
    /// Configures the entity schema and property mappings for the database context.
    /// </summary>
    /// <param name="modelBuilder">The builder used to construct the model for the database context.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The fluent settings below sit alongside the attributes and take precedence over them
        // where both apply, so column names are repeated here to keep the two in step.
        _ = modelBuilder.Entity<RegionRule>(entity =>
        {
            // Define Composite Primary Key
            entity.HasKey(e => new { e.Country222, e.Region221 });

            // Standard Property Configurations
            _ = entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3)
                .IsRequired();

            // Part of the composite key with Country222, so every row needs a value; the "AA"
            // default fills it when none is set, and one country can hold several region rows but
            // only one per region code.
            _ = entity.Property(e => e.Region221)
                .HasColumnName("region_221")
                .HasMaxLength(2);

            // Business Number Character Options
            _ = entity.Property(e => e.BusinessNumberConcept)
                .HasColumnName("bn_concept")
                .HasMaxLength(1);

            // The description columns are short: 10 characters for the business number text, 5 for
            // VAT, 10 for the tax file number.
            _ = entity.Property(e => e.BusinessNumberDescription)
                .HasColumnName("bn_desc")
                .HasMaxLength(10);

            // Format templates allow up to 20 characters; a longer pattern will not fit the
            // column.
            _ = entity.Property(e => e.BusinessNumberFormat)
                .HasColumnName("bn_format")
                .HasMaxLength(20);

            // VAT Character Options
            _ = entity.Property(e => e.VatOn)
                .HasColumnName("vat_on")
                .HasMaxLength(1);

            // Only 5 characters, so the VAT label must be a short abbreviation rather than a full
            // name.
            _ = entity.Property(e => e.VatDescription)
                .HasColumnName("vat_desc")
                .HasMaxLength(5);

            // The start and end values are strings of at most 3 characters, matching the
            // 3-character ApVat319 code on claim lines.
            _ = entity.Property(e => e.ApVat319Start)
                .HasColumnName("ap_vat_319_start")
                .HasMaxLength(3);

            _ = entity.Property(e => e.ApVat319End)
                .HasColumnName("ap_vat_319_end")
                .HasMaxLength(3);

            // Same 3-character limit as the 319 bounds.
            _ = entity.Property(e => e.ArVat321Start)
                .HasColumnName("ar_vat_321_start")
                .HasMaxLength(3);

            _ = entity.Property(e => e.ArVat321End)
                .HasColumnName("ar_vat_321_end")
                .HasMaxLength(3);

            // Tax Options
            _ = entity.Property(e => e.WithholdingOn)
                .HasColumnName("withholding_on")
                .HasMaxLength(1);

            // One-character flag; its default of "N" comes from the property initializer.
            _ = entity.Property(e => e.TaxFileNumberConcept)
                .HasColumnName("tfn_concept")
                .HasMaxLength(1);

            _ = entity.Property(e => e.TaxFileNumberDescription)
                .HasColumnName("tfn_desc")
                .HasMaxLength(10);

            // Same 20-character limit as the business number format.
            _ = entity.Property(e => e.TaxFileNumberFormat)
                .HasColumnName("tfn_format")
                .HasMaxLength(20);

            // Utility Options
            _ = entity.Property(e => e.PrintCurrency)
                .HasColumnName("print_currency")
                .HasMaxLength(1);
        });
    }
}
