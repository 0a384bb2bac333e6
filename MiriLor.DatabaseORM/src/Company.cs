using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents company-level information.
/// </summary>
[Table("companys")]
public class Company
{
    /// <summary>
    /// Gets or sets the unique company identifier.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>Gets or sets the legal name of the company.</summary>
    [Column("legal_name")]
    public string LegalName { get; set; } = string.Empty;

    /// <summary>Gets or sets the Australian Business Number (ABN) of the company.</summary>
    [Column("abn")]
    public string Abn { get; set; } = string.Empty;

    /// <summary>Gets or sets the business registration number of the company.</summary>
    [Column("bus_reg")]
    public string BusinessRegistration { get; set; } = string.Empty;

    /// <summary>Gets or sets the default bank account identifier for the company.</summary>
    [Column("dft_bank_id")]
    public string DefaultBankId { get; set; } = string.Empty;

    /// <summary>Gets or sets the tax file number of the company.</summary>
    [Column("tax_file")]
    public string TaxFileNumber { get; set; } = string.Empty;

    /// <summary>Gets or sets the lodgement reference for supplier transactions.</summary>
    [Column("lodgement_ref_supp")]
    public string LodgementReferenceSupplier { get; set; } = string.Empty;

    /// <summary>Gets or sets the lodgement reference for payroll transactions.</summary>
    [Column("lodgement_ref_payroll")]
    public string LodgementReferencePayroll { get; set; } = string.Empty;

    /// <summary>Gets or sets the old database identifier for legacy system mapping.</summary>
    [Column("old_db")]
    public string OldDatabase { get; set; } = string.Empty;

    /// <summary>Gets or sets the foreign exchange type for 223 reporting.</summary>
    [Column("fx_type_223")]
    public string FxType223 { get; set; } = string.Empty;

    /// <summary>Gets or sets the country code for 222 reporting.</summary>
    [Column("country_222")]
    public string Country222 { get; set; } = string.Empty;

    /// <summary>Gets or sets the payroll companies identifier.</summary>
    [Column("payroll_coys")]
    public string PayrollCompanies { get; set; } = string.Empty;

    /// <summary>Gets or sets the equipment module flag.</summary>
    [Column("equipment_fl")]
    public string EquipmentFlag { get; set; } = string.Empty;

    /// <summary>Gets or sets the stock module flag.</summary>
    [Column("stock_fl")]
    public string StockFlag { get; set; } = string.Empty;

    /// <summary>Gets or sets the accounts receivable journals flag.</summary>
    [Column("ar_journals_fl")]
    public string AccountsReceivableJournalsFlag { get; set; } = string.Empty;

    /// <summary>Gets or sets the start date of the company.</summary>
    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    /// <summary>Gets or sets the end date of the company.</summary>
    [Column("end_date")]
    public DateTime? EndDate { get; set; }

    /// <summary>Gets or sets the short name of the company.</summary>
    [Column("short_name")]
    public string ShortName { get; set; } = string.Empty;

    /// <summary>Gets or sets the payroll module flag.</summary>
    [Column("payroll_fl")]
    public string PayrollFlag { get; set; } = string.Empty;

    /// <summary>Gets or sets the BAS GST 207 reporting flag.</summary>
    [Column("bas_gst_207")]
    public string BasGst207 { get; set; } = string.Empty;

    /// <summary>Gets or sets the BAS PAYG 207 reporting flag.</summary>
    [Column("bas_payg_207")]
    public string BasPayg207 { get; set; } = string.Empty;

    /// <summary>Gets or sets the BAS report 207 flag.</summary>
    [Column("bas_report_207")]
    public string BasReport207 { get; set; } = string.Empty;

    /// <summary>Gets or sets the AusKey certificate password.</summary>
    [Column("auskey_pwd")]
    public string AuskeyPassword { get; set; } = string.Empty;

    /// <summary>Gets or sets the posted contribution year.</summary>
    [Column("cont_posted_year")]
    public string ContributionPostedYear { get; set; } = string.Empty;

    /// <summary>Gets or sets the posted contribution month.</summary>
    [Column("cont_posted_month")]
    public string ContributionPostedMonth { get; set; } = string.Empty;

    /// <summary>Gets or sets the pay rollover date.</summary>
    [Column("pay_rollover_date")]
    public DateTime? PayRolloverDate { get; set; }

    /// <summary>Gets or sets the foreign exchange allowed flag.</summary>
    [Column("allow_fx")]
    public string AllowFx { get; set; } = string.Empty;

    /// <summary>Gets or sets the organization identifier.</summary>
    [Column("org")]
    public string OrgId { get; set; } = string.Empty;

    /// <summary>Gets or sets the BAS apply to flag.</summary>
    [Column("bas_applyto")]
    public string BasApplyTo { get; set; } = string.Empty;

    /// <summary>Gets or sets the BAS applicable flag.</summary>
    [Column("bas_applicable")]
    public string BasApplicable { get; set; } = string.Empty;

    /// <summary>Gets or sets the FBT exemption flag.</summary>
    [Column("fbt_exemption")]
    public string FbtExemption { get; set; } = string.Empty;

    /// <summary>Gets or sets the GLN GS1 NZBN identifier.</summary>
    [Column("gln_gs1_nzbn")]
    public string GlnGs1Nzbn { get; set; } = string.Empty;

    /// <summary>Gets or sets the IRD number.</summary>
    [Column("ird_no")]
    public string IrdNumber { get; set; } = string.Empty;

    /// <summary>
    /// Configures the Company entity in the model builder.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // The lengths here are the limits EF Core checks and emits in migrations, and they apply
        // together with the Column attributes. A column name set here takes precedence over the
        // attribute, so the two must be changed together.
        _ = modelBuilder.Entity<Company>(entity =>
        {
            _ = entity.ToTable("companys");
            // CompanyId is the only key and is capped at one character. A second row with the same
            // character is a key conflict, and a longer value exceeds the column length.
            _ = entity.HasKey(e => e.CompanyId);

            // Because CompanyId is required, it must be set on construction, but a value longer
            // than one character is only rejected when saving.
            _ = entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            _ = entity.Property(e => e.LegalName)
                .HasColumnName("legal_name")
                .HasMaxLength(60);

            // At 11 characters the ABN fits digits only, so any spaces entered for display push it
            // over the limit.
            _ = entity.Property(e => e.Abn)
                .HasColumnName("abn")
                .HasMaxLength(11);

            _ = entity.Property(e => e.BusinessRegistration)
                .HasColumnName("bus_reg")
                .HasMaxLength(20);

            _ = entity.Property(e => e.DefaultBankId)
                .HasColumnName("dft_bank_id")
                .HasMaxLength(2);

            // The tax file number is capped at 9 characters, so formatting with spaces or dashes
            // will not fit.
            _ = entity.Property(e => e.TaxFileNumber)
                .HasColumnName("tax_file")
                .HasMaxLength(9);

            _ = entity.Property(e => e.LodgementReferenceSupplier)
                .HasColumnName("lodgement_ref_supp")
                .HasMaxLength(18);

            _ = entity.Property(e => e.LodgementReferencePayroll)
                .HasColumnName("lodgement_ref_payroll")
                .HasMaxLength(18);

            _ = entity.Property(e => e.OldDatabase)
                .HasColumnName("old_db")
                .HasMaxLength(6);

            _ = entity.Property(e => e.FxType223)
                .HasColumnName("fx_type_223")
                .HasMaxLength(3);

            _ = entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            // This field and the three flag fields that follow allow up to 35 characters, unlike
            // the single-character flags further down, so the four hold more than a one-letter
            // switch.
            _ = entity.Property(e => e.PayrollCompanies)
                .HasColumnName("payroll_coys")
                .HasMaxLength(35);

            _ = entity.Property(e => e.EquipmentFlag)
                .HasColumnName("equipment_fl")
                .HasMaxLength(35);

            _ = entity.Property(e => e.StockFlag)
                .HasColumnName("stock_fl")
                .HasMaxLength(35);

            _ = entity.Property(e => e.AccountsReceivableJournalsFlag)
                .HasColumnName("ar_journals_fl")
                .HasMaxLength(35);

            // Writes a non-UTC value as its own calendar date marked as UTC, so a Local value
            // near midnight keeps the day it was entered on once the time is dropped for the date
            // column. Example: local midnight at UTC+10 is stored as that same day, not the day
            // before.
            _ = entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );

            // Same conversion as StartDate. Values read back always come out with Kind set to Utc,
            // so comparisons between EndDate and StartDate don't mix kinds.
            _ = entity.Property(e => e.EndDate)
                .HasColumnName("end_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );

            _ = entity.Property(e => e.ShortName)
                .HasColumnName("short_name")
                .HasMaxLength(15);

            // PayrollFlag, BasGst207, BasPayg207, BasReport207, AllowFx, BasApplicable and
            // FbtExemption are each one character long. Every string property starts as an empty
            // string, so a new row stores an empty string rather than null unless a value is set.
            _ = entity.Property(e => e.PayrollFlag)
                .HasColumnName("payroll_fl")
                .HasMaxLength(1);

            _ = entity.Property(e => e.BasGst207)
                .HasColumnName("bas_gst_207")
                .HasMaxLength(1);

            _ = entity.Property(e => e.BasPayg207)
                .HasColumnName("bas_payg_207")
                .HasMaxLength(1);

            _ = entity.Property(e => e.BasReport207)
                .HasColumnName("bas_report_207")
                .HasMaxLength(1);

            // Same conversion as the other date columns. The column is date-only, so any time of
            // day on PayRolloverDate is dropped on save and comes back as midnight UTC.
            _ = entity.Property(e => e.PayRolloverDate)
                .HasColumnName("pay_rollover_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );

            // At 256 characters this column is much longer than the other text fields here. It is
            // mapped as ordinary text and gets no conversion step, so what is set on the property
            // is what gets stored.
            _ = entity.Property(e => e.AuskeyPassword)
                .HasColumnName("auskey_pwd")
                .HasMaxLength(256);

            // The year and month are stored as text of 4 and 2 characters, so ordering them as
            // strings only follows numeric order when the month is zero-padded, for example "03"
            // rather than "3".
            _ = entity.Property(e => e.ContributionPostedYear)
                .HasColumnName("cont_posted_year")
                .HasMaxLength(4);

            _ = entity.Property(e => e.ContributionPostedMonth)
                .HasColumnName("cont_posted_month")
                .HasMaxLength(2);

            _ = entity.Property(e => e.AllowFx)
                .HasColumnName("allow_fx")
                .HasMaxLength(1);

            _ = entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            _ = entity.Property(e => e.BasApplyTo)
                .HasColumnName("bas_applyto")
                .HasMaxLength(6);

            _ = entity.Property(e => e.BasApplicable)
                .HasColumnName("bas_applicable")
                .HasMaxLength(1);

            _ = entity.Property(e => e.FbtExemption)
                .HasColumnName("fbt_exemption")
                .HasMaxLength(1);

            // Thirteen characters matches the length of a GLN or NZBN. The IRD number below is
            // capped at 9 characters.
            _ = entity.Property(e => e.GlnGs1Nzbn)
                .HasColumnName("gln_gs1_nzbn")
                .HasMaxLength(13);

            _ = entity.Property(e => e.IrdNumber)
                .HasColumnName("ird_no")
                .HasMaxLength(9);
        });
    }
}
