using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Pay run header; maps the payruns table.
/// </summary>
[Table("payruns")]
public class PayRun
{
    /// <summary>Company code; part of the compound PK with PayrunId.</summary>
    [Column("company")] public required string Company { get; set; }

    /// <summary>Pay run number; part of the compound PK with Company.</summary>
    [Column("payrun")] public required int PayrunId { get; set; }

    /// <summary>Status 501 flag value.</summary>
    [Column("status_501")] public string? Status501 { get; set; }

    /// <summary>Date the pay run was run.</summary>
    [Column("run_date")] public DateTime RunDate { get; set; }

    /// <summary>Flag indicating a weekly pay was included in this run.</summary>
    [Column("weekly_fl")] public string? WeeklyFlag { get; set; }

    /// <summary>Pay run number of the prior weekly pay.</summary>
    [Column("weekly_prior_payrun")] public int? WeeklyPriorPayrun { get; set; }

    /// <summary>Date of the prior weekly pay run.</summary>
    [Column("weekly_prior_run_date")] public DateTime? WeeklyPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for weekly pays in this run.</summary>
    [Column("weekly_paidto_date")] public DateTime? WeeklyPaidtoDate { get; set; }

    /// <summary>Flag indicating a fortnightly pay was included in this run.</summary>
    [Column("fort_fl")] public string? FortnightFlag { get; set; }

    /// <summary>Pay run number of the prior fortnightly pay.</summary>
    [Column("fort_prior_payrun")] public int? FortPriorPayrun { get; set; }

    /// <summary>Date of the prior fortnightly pay run.</summary>
    [Column("fort_prior_run_date")] public DateTime? FortPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for fortnightly pays in this run.</summary>
    [Column("fort_paidto_date")] public DateTime? FortPaidtoDate { get; set; }

    /// <summary>Flag indicating a monthly pay was included in this run.</summary>
    [Column("monthly_fl")] public string? MonthlyFlag { get; set; }

    /// <summary>Pay run number of the prior monthly pay.</summary>
    [Column("monthly_prior_payrun")] public int? MonthlyPriorPayrun { get; set; }

    /// <summary>Date of the prior monthly pay run.</summary>
    [Column("monthly_prior_run_date")] public DateTime? MonthlyPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for monthly pays in this run.</summary>
    [Column("monthly_paidto_date")] public DateTime? MonthlyPaidtoDate { get; set; }

    /// <summary>Flag indicating a bi-monthly pay was included in this run.</summary>
    [Column("bimonthly_fl")] public string? BiMonthlyFlag { get; set; }

    /// <summary>Pay run number of the prior bi-monthly pay.</summary>
    [Column("bimonthly_prior_payrun")] public int? BimonthlyPriorPayrun { get; set; }

    /// <summary>Date of the prior bi-monthly pay run.</summary>
    [Column("bimonthly_prior_run_date")] public DateTime? BimonthlyPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for bi-monthly pays in this run.</summary>
    [Column("bimonthly_paidto_date")] public DateTime? BimonthlyPaidtoDate { get; set; }

    /// <summary>Flag indicating a casual pay was included in this run.</summary>
    [Column("casual_fl")] public string? CasualFl { get; set; }

    /// <summary>Pay run number of the prior casual pay.</summary>
    [Column("casual_prior_payrun")] public int? CasualPriorPayrun { get; set; }

    /// <summary>Date of the prior casual pay run.</summary>
    [Column("casual_prior_run_date")] public DateTime? CasualPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for casual pays in this run.</summary>
    [Column("casual_paidto_date")] public DateTime? CasualPaidtoDate { get; set; }

    /// <summary>Flag indicating whether a pay packet is required for this run.</summary>
    [Column("paypacket_required_fl")] public string? PaypacketRequiredFl { get; set; }

    /// <summary>Flag indicating whether pay packets have been printed for this run.</summary>
    [Column("paypacket_printed_fl")] public string? PaypacketPrintedFl { get; set; }

    /// <summary>Last pay packet number issued under this run.</summary>
    [Column("last_paypacket")] public int? LastPaypacket { get; set; }

    /// <summary>Flag indicating whether an allowance report is required for this run.</summary>
    [Column("allowance_rep_required_fl")] public string? AllowanceRepRequiredFl { get; set; }

    /// <summary>Flag indicating whether the allowance report has been run for this run.</summary>
    [Column("allowance_rep_fl")] public string? AllowanceRepFl { get; set; }

    /// <summary>Flag indicating whether an executive report is required for this run.</summary>
    [Column("executive_required_fl")] public string? ExecutiveRequiredFl { get; set; }

    /// <summary>Flag indicating whether the executive report has been run for this run.</summary>
    [Column("executive_rep_fl")] public string? ExecutiveRepFl { get; set; }

    /// <summary>Flag indicating whether a journal report is required for this run.</summary>
    [Column("journal_rep_required_fl")] public string? JournalRepRequiredFl { get; set; }

    /// <summary>Flag indicating whether the journal report has been run for this run.</summary>
    [Column("journal_rep_fl")] public string? JournalRepFl { get; set; }

    /// <summary>Flag indicating whether cheques are required for this run.</summary>
    [Column("chq_required_fl")] public string? ChqRequiredFl { get; set; }

    /// <summary>Flag indicating whether cheques have been printed for this run.</summary>
    [Column("chq_printed_fl")] public string? ChqPrintedFl { get; set; }

    /// <summary>Flag indicating whether a direct-debit report is required for this run.</summary>
    [Column("dd_required_fl")] public string? DdRequiredFl { get; set; }

    /// <summary>Flag indicating whether the direct-debit report has been run for this run.</summary>
    [Column("dd_rep_fl")] public string? DdRepFl { get; set; }

    /// <summary>Flag indicating whether the direct-debit file has been created for this run.</summary>
    [Column("dd_created_fl")] public string? DdCreatedFl { get; set; }

    /// <summary>Total gross for the run.</summary>
    [Column("payrun_gross")] public decimal? PayrunGross { get; set; }

    /// <summary>Total tax for the run.</summary>
    [Column("payrun_tax")] public decimal? PayrunTax { get; set; }

    /// <summary>BAS apply-to value for this run.</summary>
    [Column("bas_applyto")] public string? BasApplyto { get; set; }

    /// <summary>Flag indicating an adjustment payrun.</summary>
    [Column("adjustment_fl")] public string? AdjustmentFl { get; set; }

    /// <summary>Actual BAS value for this run.</summary>
    [Column("bas_actual")] public string? BasActual { get; set; }

    /// <summary>Flag indicating that MM processing is required for this run.</summary>
    [Column("mm_process_req_fl")] public string? MmProcessReqFlag { get; set; }

    /// <summary>Flag indicating that MM processing has completed for this run.</summary>
    [Column("mm_process_done_fl")] public string? MmProcessDoneFlag { get; set; }

    /// <summary>Flag indicating that MM payments are valid for this run.</summary>
    [Column("mm_payments_valid_fl")] public string? MmPaymentsValidFlag { get; set; }

    /// <summary>Flag indicating that MM times are valid for this run.</summary>
    [Column("mm_times_valid_fl")] public string? MmTimesValidFlag { get; set; }

    /// <summary>Flag indicating that an MM direct-debit report is required for this run.</summary>
    [Column("mm_dd_required_fl")] public string? MmDdRequiredFlag { get; set; }

    /// <summary>Flag indicating that the MM direct-debit report has been run for this run.</summary>
    [Column("mm_dd_rep_fl")] public string? MmDdRepFlag { get; set; }

    /// <summary>Flag indicating that the MM direct-debit file has been created for this run.</summary>
    [Column("mm_dd_created_fl")] public string? MmDdCreatedFlag { get; set; }

    /// <summary>Total MM gross for the run.</summary>
    [Column("mm_gross")] public decimal? MmGross { get; set; }

    /// <summary>Processor code for this run.</summary>
    [Column("rpc_processor")] public string? RpcProcessor { get; set; }

    /// <summary>Note 226 value for this run.</summary>
    [Column("nfolio_note_226")] public string? NfolioNote226 { get; set; }

    /// <summary>Note 226 text for this run.</summary>
    [Column("note_226_t")] public string? Note226T { get; set; }

    /// <summary>Template id for this run.</summary>
    [Column("template_id")] public string? TemplateId { get; set; }

    /// <summary>Flag indicating this run was converted.</summary>
    [Column("converted_fl")] public string? ConvertedFlag { get; set; }

    /// <summary>MM template id for this run.</summary>
    [Column("mm_template_id")] public string? MmTemplateId { get; set; }

    /// <summary>Quarterly superannuation amount for this run.</summary>
    [Column("payrun_ss_q")] public decimal? PayrunSsQ { get; set; }

    /// <summary>Paid-up-to date for superannuation in this run.</summary>
    [Column("super_paidto_date")] public DateTime? SuperPaidtoDate { get; set; }

    /// <summary>Flag indicating an MM pay was included in this run.</summary>
    [Column("mm_fl")] public string? MmFl { get; set; }

    /// <summary>Pay run number of the prior MM pay.</summary>
    [Column("mm_prior_payrun")] public int? MmPriorPayrun { get; set; }

    /// <summary>Date of the prior MM pay run.</summary>
    [Column("mm_prior_run_date")] public DateTime? MmPriorRunDate { get; set; }

    /// <summary>Paid-up-to date for MM pays in this run.</summary>
    [Column("mm_paidto_date")] public DateTime? MmPaidtoDate { get; set; }

    /// <summary>STP sbr master id stamped against this run.</summary>
    [Column("stp_sbr_master_id")] public int? StpSbrMasterId { get; set; }

    /// <summary>STP report date stamped against this run.</summary>
    [Column("stp_report_date")] public DateTime? StpReportDate { get; set; }

    /// <summary>STP stage marker stamped against this run.</summary>
    [Column("stp_stage")] public string? StpStage { get; set; }

    /// <summary>
    /// Gross value excluded from reportable calculations.
    /// </summary>
    [Column("gross_exclusions")] public decimal? GrossExclusions { get; set; }

    /// <summary>
    /// Configures the PayRun entity in the EF model: table name and compound key.
    /// </summary>
    /// <param name="modelBuilder">The EF model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Fluent settings made here take precedence over the Table and Column attributes on the
        // class. If a column name or table name is changed, it must be changed in both places, or
        // the attribute silently stops having any effect. This method has to run while the model
        // is being built, before the context is first used.
        modelBuilder.Entity<PayRun>(entity =>
        {
            // This repeats the Table attribute. If the two ever disagree, the fluent name is the
            // one used.
            _ = entity.ToTable("payruns");
            // The key is Company followed by PayrunId, so the same pay run number can appear once
            // per company. Lookups by key, such as Find, must pass both values in this order.
            // Neither part may be null, which is why both properties are required.
            _ = entity.HasKey(e => new { e.Company, e.PayrunId });

            // The company code is limited to one character. A longer code is refused by the
            // database when the column carries this length, and because Company is part of the
            // key, every related lookup is limited in the same way.
            _ = entity.Property(e => e.Company)
                .HasColumnName("company")
                .HasMaxLength(1);
            // PayrunId is an int, but it is stored as numeric with six digits and no scale. Only
            // values from -999999 to 999999 fit, and anything larger fails when saved even though
            // it is valid in C#. The prior pay run columns and the STP master id use the same type
            // and share this range.
            _ = entity.Property(e => e.PayrunId)
                .HasColumnName("payrun")
                .HasColumnType("numeric(6,0)");
            // Status 501 is held as a single character, the same as the flag columns.
            _ = entity.Property(e => e.Status501)
                .HasColumnName("status_501")
                .HasMaxLength(1);
            // Values with Kind Local or Unspecified are tagged as UTC without any shift before
            // being written, so the calendar date the caller set is the one the date column keeps.
            // UTC-kind values are written as they are. On read, SpecifyKind only tags the value as
            // UTC and does not shift it, so a stored date comes back as midnight UTC on that same
            // day.
            _ = entity.Property(e => e.RunDate)
                .HasColumnName("run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            // All the flag columns hold at most one character. The code does not restrict which
            // characters are used, and null is allowed, so readers must treat null as distinct
            // from any set value.
            _ = entity.Property(e => e.WeeklyFlag)
                .HasColumnName("weekly_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.WeeklyPriorPayrun)
                .HasColumnName("weekly_prior_payrun")
                .HasColumnType("numeric(6,0)");
            // This is the nullable form of the RunDate conversion. Null is written and read back
            // as null without conversion. A non-null value follows the same rule: a Local or
            // Unspecified value is tagged UTC without a shift before the time is dropped, and a read
            // value is tagged UTC without any shift. Every nullable date column below repeats this
            // pair, so a change to the date rule has to be made in each of them and in RunDate.
            _ = entity.Property(e => e.WeeklyPriorRunDate)
                .HasColumnName("weekly_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.WeeklyPaidtoDate)
                .HasColumnName("weekly_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.FortnightFlag)
                .HasColumnName("fort_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.FortPriorPayrun)
                .HasColumnName("fort_prior_payrun")
                .HasColumnType("numeric(6,0)");
            _ = entity.Property(e => e.FortPriorRunDate)
                .HasColumnName("fort_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.FortPaidtoDate)
                .HasColumnName("fort_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.MonthlyFlag)
                .HasColumnName("monthly_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MonthlyPriorPayrun)
                .HasColumnName("monthly_prior_payrun")
                .HasColumnType("numeric(6,0)");
            _ = entity.Property(e => e.MonthlyPriorRunDate)
                .HasColumnName("monthly_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.MonthlyPaidtoDate)
                .HasColumnName("monthly_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.BiMonthlyFlag)
                .HasColumnName("bimonthly_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.BimonthlyPriorPayrun)
                .HasColumnName("bimonthly_prior_payrun")
                .HasColumnType("numeric(6,0)");
            _ = entity.Property(e => e.BimonthlyPriorRunDate)
                .HasColumnName("bimonthly_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.BimonthlyPaidtoDate)
                .HasColumnName("bimonthly_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.CasualFl)
                .HasColumnName("casual_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.CasualPriorPayrun)
                .HasColumnName("casual_prior_payrun")
                .HasColumnType("numeric(6,0)");
            _ = entity.Property(e => e.CasualPriorRunDate)
                .HasColumnName("casual_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.CasualPaidtoDate)
                .HasColumnName("casual_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.PaypacketRequiredFl)
                .HasColumnName("paypacket_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.PaypacketPrintedFl)
                .HasColumnName("paypacket_printed_fl")
                .HasMaxLength(1);
            // Eight digits with no scale, so the last pay packet number can go up to 99999999. A
            // larger int fails when saved.
            _ = entity.Property(e => e.LastPaypacket)
                .HasColumnName("last_paypacket")
                .HasColumnType("numeric(8,0)");
            _ = entity.Property(e => e.AllowanceRepRequiredFl)
                .HasColumnName("allowance_rep_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.AllowanceRepFl)
                .HasColumnName("allowance_rep_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.ExecutiveRequiredFl)
                .HasColumnName("executive_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.ExecutiveRepFl)
                .HasColumnName("executive_rep_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.JournalRepRequiredFl)
                .HasColumnName("journal_rep_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.JournalRepFl)
                .HasColumnName("journal_rep_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.ChqRequiredFl)
                .HasColumnName("chq_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.ChqPrintedFl)
                .HasColumnName("chq_printed_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.DdRequiredFl)
                .HasColumnName("dd_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.DdRepFl)
                .HasColumnName("dd_rep_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.DdCreatedFl)
                .HasColumnName("dd_created_fl")
                .HasMaxLength(1);
            // The totals are held with two decimal places and up to eighteen digits before the
            // point. A C# decimal with more places is rounded by the database, so a value read
            // back may not equal the value that was written. For example, 10.005 is stored as
            // 10.01. The other money columns use the same type.
            _ = entity.Property(e => e.PayrunGross)
                .HasColumnName("payrun_gross")
                .HasColumnType("numeric(20,2)");
            _ = entity.Property(e => e.PayrunTax)
                .HasColumnName("payrun_tax")
                .HasColumnType("numeric(20,2)");
            // The BAS apply-to and BAS actual values are both limited to six characters.
            _ = entity.Property(e => e.BasApplyto)
                .HasColumnName("bas_applyto")
                .HasMaxLength(6);
            _ = entity.Property(e => e.AdjustmentFl)
                .HasColumnName("adjustment_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.BasActual)
                .HasColumnName("bas_actual")
                .HasMaxLength(6);
            _ = entity.Property(e => e.MmProcessReqFlag)
                .HasColumnName("mm_process_req_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmProcessDoneFlag)
                .HasColumnName("mm_process_done_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmPaymentsValidFlag)
                .HasColumnName("mm_payments_valid_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmTimesValidFlag)
                .HasColumnName("mm_times_valid_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmDdRequiredFlag)
                .HasColumnName("mm_dd_required_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmDdRepFlag)
                .HasColumnName("mm_dd_rep_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmDdCreatedFlag)
                .HasColumnName("mm_dd_created_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmGross)
                .HasColumnName("mm_gross")
                .HasColumnType("numeric(20,2)");
            // The processor code is limited to six characters.
            _ = entity.Property(e => e.RpcProcessor)
                .HasColumnName("rpc_processor")
                .HasMaxLength(6);
            // The note 226 value allows nine characters, while the text column below allows forty.
            // Values longer than these limits are refused when saved.
            _ = entity.Property(e => e.NfolioNote226)
                .HasColumnName("nfolio_note_226")
                .HasMaxLength(9);
            _ = entity.Property(e => e.Note226T)
                .HasColumnName("note_226_t")
                .HasMaxLength(40);
            // Template ids, including the MM template id, are limited to three characters.
            _ = entity.Property(e => e.TemplateId)
                .HasColumnName("template_id")
                .HasMaxLength(3);
            _ = entity.Property(e => e.ConvertedFlag)
                .HasColumnName("converted_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmTemplateId)
                .HasColumnName("mm_template_id")
                .HasMaxLength(3);
            _ = entity.Property(e => e.PayrunSsQ)
                .HasColumnName("payrun_ss_q")
                .HasColumnType("numeric(20,2)");
            // The super paid-to date follows the shared nullable UTC date rule. Null passes
            // through unchanged.
            _ = entity.Property(e => e.SuperPaidtoDate)
                .HasColumnName("super_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.MmFl)
                .HasColumnName("mm_fl")
                .HasMaxLength(1);
            _ = entity.Property(e => e.MmPriorPayrun)
                .HasColumnName("mm_prior_payrun")
                .HasColumnType("numeric(6,0)");
            _ = entity.Property(e => e.MmPriorRunDate)
                .HasColumnName("mm_prior_run_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.MmPaidtoDate)
                .HasColumnName("mm_paidto_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            _ = entity.Property(e => e.StpSbrMasterId)
                .HasColumnName("stp_sbr_master_id")
                .HasColumnType("numeric(6,0)");
            // The STP report date goes through the same UTC rule as the other dates, so the
            // calendar date of the value that was set is the one stored.
            _ = entity.Property(e => e.StpReportDate)
                .HasColumnName("stp_report_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // The STP stage marker is a single character.
            _ = entity.Property(e => e.StpStage)
                .HasColumnName("stp_stage")
                .HasMaxLength(1);
            // Gross exclusions uses the same two-place numeric type as the run totals, so the same
            // rounding applies.
            _ = entity.Property(e => e.GrossExclusions)
                .HasColumnName("gross_exclusions")
                .HasColumnType("numeric(20,2)");
        });
    }
}
