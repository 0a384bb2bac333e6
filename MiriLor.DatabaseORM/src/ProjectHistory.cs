/*
 * Maps one row of the projhist table to an Entity Framework Core entity that holds figures per
 * project and per month: a key made of project code, calendar year and month, followed by many
 * nullable amounts, counts and dates. The attributes name each column. ConfigureModelBuilder
 * repeats those names and adds what the attributes do not say here: the composite key, string
 * lengths, exact numeric precision, a UTC-labelling converter on each date column, and the link to
 * Project through its ProjectCode. The settings take effect only when the static method is run
 * against the model builder while the model is built. The entity has no logic, and nothing in it
 * computes one column from another.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents legacy "projhist" table with identical naming semantics preserved.
/// </summary>
[Table("projhist")]
public class ProjectHistory
{
    /// <summary>
    /// First part of the composite key, and also the foreign key to Project. The required modifier
    /// makes every object initializer set it, and ConfigureModelBuilder caps it at seven
    /// characters. The column name is given both here and in the fluent configuration, so a rename
    /// must change both places; where they differ, EF Core uses the fluent setting.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Navigation to the owning project, matched on ProjectCode rather than on a separate id. The
    /// null-forgiving initializer only quiets nullable warnings: the property stays null until the
    /// project is loaded, for example with Include. Being virtual lets lazy-loading proxies
    /// override it when they are turned on. The relationship is configured with an empty WithMany,
    /// so Project gets no collection back to these rows.
    /// </summary>
    public virtual Project Project { get; set; } = null!;

    /// <summary>
    /// Second key part, kept as text of at most four characters rather than a number, so the year
    /// is compared and sorted as a string.
    /// </summary>
    [Column("cal_year")]
    public required string CalendarYear { get; set; }

    /// <summary>
    /// Third key part, text of at most two characters. Nothing here pads or checks it, so "3" and
    /// "03" are different keys and would give two rows for one month. Sorting as text puts "10"
    /// before "9" unless every month is stored with two digits.
    /// </summary>
    [Column("month")]
    public required string Month { get; set; }

    /// <summary>
    /// Single-character flag, with its length of one set in ConfigureModelBuilder; null is kept
    /// apart from any character value.
    /// </summary>
    [Column("eop_transfer_fl")]
    public string? EopTransferFlag { get; set; }

    [Column("eop_status_242")]
    public string? EopStatus242 { get; set; }

    /// <summary>
    /// Each decimal below is nullable, so a missing figure reads back as null rather than zero.
    /// Code that sums these columns has to decide how to treat null before adding.
    /// </summary>
    [Column("eop_revised")]
    public decimal? EopRevised { get; set; }

    [Column("eop_ar_committed")]
    public decimal? EopArCommitted { get; set; }

    [Column("eop_ar_invoiced")]
    public decimal? EopArInvoiced { get; set; }

    [Column("eop_ar_received")]
    public decimal? EopArReceived { get; set; }

    [Column("eop_ar_retention")]
    public decimal? EopArRetention { get; set; }

    /// <summary>
    /// The 1000 columns have the same decimal type and numeric(20,2) storage as their neighbours.
    /// This class does no scaling between a column and its 1000 partner, so any relation between
    /// them is left to the code that fills them.
    /// </summary>
    [Column("eop_ar_invoiced_1000")]
    public decimal? EopArInvoiced1000 { get; set; }

    [Column("eop_ar_received_1000")]
    public decimal? EopArReceived1000 { get; set; }

    [Column("eop_ar_invoiced_addit")]
    public decimal? EopArInvoicedAdditional { get; set; }

    [Column("eop_ar_received_addit")]
    public decimal? EopArReceivedAdditional { get; set; }

    [Column("eop_ar_forecast_claim_val")]
    public decimal? EopArForecastClaimValue { get; set; }

    /// <summary>
    /// The Ap columns match the Ar block above in type: nullable decimals that are given
    /// numeric(20,2) storage in ConfigureModelBuilder.
    /// </summary>
    [Column("eop_ap_budget")]
    public decimal? EopApBudget { get; set; }

    [Column("eop_ap_committed")]
    public decimal? EopApCommitted { get; set; }

    [Column("eop_ap_approved")]
    public decimal? EopApApproved { get; set; }

    [Column("eop_ap_discount")]
    public decimal? EopApDiscount { get; set; }

    [Column("eop_ap_paid")]
    public decimal? EopApPaid { get; set; }

    [Column("eop_ap_retention")]
    public decimal? EopApRetention { get; set; }

    [Column("eop_ap_order_accrued")]
    public decimal? EopApOrderAccrued { get; set; }

    [Column("eop_cur_cont_calc")]
    public decimal? EopCurrentContributionCalculated { get; set; }

    [Column("eop_mgt_cont_final")]
    public decimal? EopManagementContributionFinal { get; set; }

    [Column("eop_mgt_cont_earned")]
    public decimal? EopManagementContributionEarned { get; set; }

    [Column("eop_mgt_turn")]
    public decimal? EopManagementTurn { get; set; }

    [Column("eop_mgt_fcst")]
    public decimal? EopManagementForecast { get; set; }

    [Column("eop_sys_fcst")]
    public decimal? EopSystemForecast { get; set; }

    /// <summary>
    /// A nullable DateTime mapped to a date column, so only the day is kept; the converter on this
    /// property in ConfigureModelBuilder decides the Kind on the way in and out.
    /// </summary>
    [Column("eop_mgt_fcst_date")]
    public DateTime? EopManagementForecastDate { get; set; }

    [Column("eop_approved_varies")]
    public decimal? EopApprovedVaries { get; set; }

    [Column("eop_approved_varies_1000")]
    public decimal? EopApprovedVaries1000 { get; set; }

    [Column("eop_submitted_varies")]
    public decimal? EopSubmittedVaries { get; set; }

    [Column("eop_submitted_varies_1000")]
    public decimal? EopSubmittedVaries1000 { get; set; }

    [Column("eop_ballpark_varies")]
    public decimal? EopBallparkVaries { get; set; }

    [Column("eop_ballpark_varies_1000")]
    public decimal? EopBallparkVaries1000 { get; set; }

    [Column("eop_safe_val_varies")]
    public decimal? EopSafeValueVaries { get; set; }

    [Column("eop_safe_val_varies_1000")]
    public decimal? EopSafeValueVaries1000 { get; set; }

    [Column("eop_r_and_f")]
    public decimal? EopRiseAndFall { get; set; }

    [Column("eop_contingency")]
    public decimal? EopContingency { get; set; }

    /// <summary>
    /// The four liquidity figures are separate nullable columns, and no ordering or total is
    /// enforced between them.
    /// </summary>
    [Column("eop_liq_d6")]
    public decimal? EopLiquidityDay6 { get; set; }

    [Column("eop_liq_d14")]
    public decimal? EopLiquidityDay14 { get; set; }

    [Column("eop_liq_d22")]
    public decimal? EopLiquidityDay22 { get; set; }

    [Column("eop_liq_eop")]
    public decimal? EopLiquidityEndOfMonth { get; set; }

    /// <summary>
    /// From here to EopEotDefectsFinishDate, every property is a nullable date mapped to a date
    /// column with the same UTC-labelling converter, so a time of day set in memory is lost on
    /// save.
    /// </summary>
    [Column("eop_f_t_date")]
    public DateTime? EopFirstTransactionDate { get; set; }

    [Column("eop_l_t_date")]
    public DateTime? EopLastTransactionDate { get; set; }

    [Column("eop_orig_start_date")]
    public DateTime? EopOriginalStartDate { get; set; }

    [Column("eop_orig_finish_date")]
    public DateTime? EopOriginalFinishDate { get; set; }

    [Column("eop_ach_pract_comp_date")]
    public DateTime? EopAchievedPracticalCompletionDate { get; set; }

    [Column("eop_for_pract_comp_date")]
    public DateTime? EopForecastPracticalCompletionDate { get; set; }

    [Column("eop_for_offsite_date")]
    public DateTime? EopForecastOffsiteDate { get; set; }

    [Column("eop_for_paper_finish_date")]
    public DateTime? EopForecastPaperFinishDate { get; set; }

    [Column("eop_eot_finish_date")]
    public DateTime? EopEotFinishDate { get; set; }

    [Column("eop_eot_def_finish_date")]
    public DateTime? EopEotDefectsFinishDate { get; set; }

    /// <summary>
    /// These three, and EopPracticalCompletionDays, are stored as numeric(6,1), so they hold at
    /// most 99999.9 with one decimal place, which is far narrower than the money columns.
    /// </summary>
    [Column("eop_eot_submitted")]
    public decimal? EopEotSubmitted { get; set; }

    [Column("eop_eot_ballpark")]
    public decimal? EopEotBallpark { get; set; }

    [Column("eop_eot_approved")]
    public decimal? EopEotApproved { get; set; }

    [Column("eop_prac_com_days")]
    public decimal? EopPracticalCompletionDays { get; set; }

    /// <summary>
    /// Stored as numeric(6,2): up to 9999.99, with two decimal places.
    /// </summary>
    [Column("eop_defect_dur")]
    public decimal? EopDefectDuration { get; set; }

    /// <summary>
    /// The risk and incoming counts are decimals in C# but numeric(4,0) in the database, so only
    /// whole numbers from -9999 to 9999 survive the round trip; a fractional value set here does
    /// not come back unchanged.
    /// </summary>
    [Column("eop_risks_urgent")]
    public decimal? EopRisksUrgent { get; set; }

    [Column("eop_risks_normal")]
    public decimal? EopRisksNormal { get; set; }

    [Column("eop_risks_underway")]
    public decimal? EopRisksUnderway { get; set; }

    [Column("eop_risks_completed")]
    public decimal? EopRisksCompleted { get; set; }

    /// <summary>
    /// Sits among the count columns but is stored as a money column, numeric(20,2).
    /// </summary>
    [Column("eop_group_income")]
    public decimal? EopGroupIncome { get; set; }

    [Column("eop_incoming_urgent")]
    public decimal? EopIncomingUrgent { get; set; }

    [Column("eop_incoming_normal")]
    public decimal? EopIncomingNormal { get; set; }

    [Column("eop_incoming_underway")]
    public decimal? EopIncomingUnderway { get; set; }

    [Column("eop_incoming_completed")]
    public decimal? EopIncomingCompleted { get; set; }

    /// <summary>
    /// From here on the columns carry no Eop prefix. Several share a name stem with an Eop column
    /// above, but nothing in this class keeps the two in step.
    /// </summary>
    [Column("ar_invoiced")]
    public decimal? ArInvoiced { get; set; }

    [Column("ar_received")]
    public decimal? ArReceived { get; set; }

    [Column("ap_approved")]
    public decimal? ApApproved { get; set; }

    [Column("ap_paid")]
    public decimal? ApPaid { get; set; }

    /// <summary>
    /// Prepay has no Eop column alongside it in this class.
    /// </summary>
    [Column("prepay")]
    public decimal? Prepay { get; set; }

    [Column("ap_order_accrued")]
    public decimal? ApOrderAccrued { get; set; }

    [Column("cur_cont_calc")]
    public decimal? CurrentContributionCalculated { get; set; }

    [Column("turnover_fye")]
    public decimal? TurnoverFye { get; set; }

    [Column("mgt_cont_final")]
    public decimal? ManagementContributionFinal { get; set; }

    [Column("mgt_turn")]
    public decimal? ManagementTurn { get; set; }

    [Column("mgt_cont_earned")]
    public decimal? ManagementContributionEarned { get; set; }

    [Column("mgt_accrued")]
    public decimal? ManagementAccrued { get; set; }

    [Column("ar_invoiced_1000")]
    public decimal? ArInvoiced1000 { get; set; }

    [Column("ar_received_1000")]
    public decimal? ArReceived1000 { get; set; }

    [Column("ar_invoiced_addit")]
    public decimal? ArInvoicedAdditional { get; set; }

    [Column("ar_received_addit")]
    public decimal? ArReceivedAdditional { get; set; }

    /// <summary>
    /// A row can exist with no snapshot date, and no key or index here covers this column, so two
    /// rows of one project may carry the same date.
    /// </summary>
    [Column("snapshot_date")]
    public DateTime? SnapshotDate { get; set; }

    [Column("ar_oncosts")]
    public decimal? ArOncosts { get; set; }

    [Column("ar_old_oncosts")]
    public decimal? ArOldOncosts { get; set; }

    [Column("ap_otheramt")]
    public decimal? ApOtherAmount { get; set; }

    [Column("ap_old_otheramt")]
    public decimal? ApOldOtherAmount { get; set; }

    [Column("ap_input_tax")]
    public decimal? ApInputTax { get; set; }

    /// <summary>
    /// Another date-only value, given the same converter as the other dates in
    /// ConfigureModelBuilder.
    /// </summary>
    [Column("tb_date")]
    public DateTime? TrialBalanceDate { get; set; }

    /// <summary>
    /// From EopTotalContractValues through ForecastIncomeAdditional, the columns are plain money
    /// columns at numeric(20,2), mapped the same way as the earlier ones.
    /// </summary>
    [Column("eop_total_contract_values")]
    public decimal? EopTotalContractValues { get; set; }

    [Column("eop_ar_deposit")]
    public decimal? EopArDeposit { get; set; }

    [Column("ar_deposit")]
    public decimal? ArDeposit { get; set; }

    [Column("eop_fcst_income_addit")]
    public decimal? EopForecastIncomeAdditional { get; set; }

    [Column("fcst_income_addit")]
    public decimal? ForecastIncomeAdditional { get; set; }

    /// <summary>
    /// Applies the full mapping for this entity to the given model builder. EF Core sees these
    /// settings only if a caller passes its model builder here while the model is being built, for
    /// example from OnModelCreating; otherwise only the attributes and conventions apply, and the
    /// composite key, precisions and converters are missing.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectHistory>(entity =>
        {
            // Composite primary key in the order project, year, month, so there is one row per
            // project per month. Inserting a second row with the same three values fails as a
            // duplicate key, and Find must be given the three values in this order.
            entity.HasKey(e => new { e.ProjectCode, e.CalendarYear, e.Month, });

            // EF Core does not check these maximum lengths when saving. They shape the column type
            // and parameter sizes, so rejecting an over-long code is left to the database.
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7)
                .IsRequired();

            // Four characters covers a year written in full; nothing here checks that the text is
            // numeric.
            entity.Property(e => e.CalendarYear)
                .HasColumnName("cal_year")
                .HasMaxLength(4)
                .IsRequired();

            // Two characters is the longest month text allowed, whether or not it is zero-padded.
            entity.Property(e => e.Month)
                .HasColumnName("month")
                .HasMaxLength(2)
                .IsRequired();

            // Both one-character flags are optional: no IsRequired is set, and the properties are
            // nullable.
            entity.Property(e => e.EopTransferFlag)
                .HasColumnName("eop_transfer_fl")
                .HasMaxLength(1);

            entity.Property(e => e.EopStatus242)
                .HasColumnName("eop_status_242")
                .HasMaxLength(1);

            // numeric(20,2) keeps 18 digits before the point and two after, so the largest value
            // is 999999999999999999.99. A decimal with more places, such as 10.125, is rounded to
            // two places by the database, and a larger whole part makes the save fail.
            entity.Property(e => e.EopRevised)
                .HasColumnName("eop_revised")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArCommitted)
                .HasColumnName("eop_ar_committed")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArInvoiced)
                .HasColumnName("eop_ar_invoiced")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArReceived)
                .HasColumnName("eop_ar_received")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArRetention)
                .HasColumnName("eop_ar_retention")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArInvoiced1000)
                .HasColumnName("eop_ar_invoiced_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArReceived1000)
                .HasColumnName("eop_ar_received_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArInvoicedAdditional)
                .HasColumnName("eop_ar_invoiced_addit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArReceivedAdditional)
                .HasColumnName("eop_ar_received_addit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArForecastClaimValue)
                .HasColumnName("eop_ar_forecast_claim_val")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApBudget)
                .HasColumnName("eop_ap_budget")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApCommitted)
                .HasColumnName("eop_ap_committed")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApApproved)
                .HasColumnName("eop_ap_approved")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApDiscount)
                .HasColumnName("eop_ap_discount")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApPaid)
                .HasColumnName("eop_ap_paid")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApRetention)
                .HasColumnName("eop_ap_retention")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApOrderAccrued)
                .HasColumnName("eop_ap_order_accrued")
                .HasColumnType("numeric(20,2)");
            // The Eop contribution and management figures that follow all use the same money
            // precision, and this mapping derives none of them from the others.
            entity.Property(e => e.EopCurrentContributionCalculated)
                .HasColumnName("eop_cur_cont_calc")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopManagementContributionFinal)
                .HasColumnName("eop_mgt_cont_final")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopManagementContributionEarned)
                .HasColumnName("eop_mgt_cont_earned")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopManagementTurn)
                .HasColumnName("eop_mgt_turn")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopManagementForecast)
                .HasColumnName("eop_mgt_fcst")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopSystemForecast)
                .HasColumnName("eop_sys_fcst")
                .HasColumnType("numeric(20,2)");
            // This converter is repeated on every date column in this class. On write, a value
            // already marked UTC passes through unchanged, and any other value is only relabelled
            // as UTC without shifting its clock. On read, the value is only relabelled as UTC and
            // never shifted. Because the column type is "date", any time of day is dropped, so the
            // stored date is the one given.
            entity.Property(e => e.EopManagementForecastDate)
                .HasColumnName("eop_mgt_fcst_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            // The varies columns come in pairs with a 1000 partner, and both halves have identical
            // precision here.
            entity.Property(e => e.EopApprovedVaries)
                .HasColumnName("eop_approved_varies")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopApprovedVaries1000)
                .HasColumnName("eop_approved_varies_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopSubmittedVaries)
                .HasColumnName("eop_submitted_varies")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopSubmittedVaries1000)
                .HasColumnName("eop_submitted_varies_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopBallparkVaries)
                .HasColumnName("eop_ballpark_varies")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopBallparkVaries1000)
                .HasColumnName("eop_ballpark_varies_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopSafeValueVaries)
                .HasColumnName("eop_safe_val_varies")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopSafeValueVaries1000)
                .HasColumnName("eop_safe_val_varies_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopRiseAndFall)
                .HasColumnName("eop_r_and_f")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopContingency)
                .HasColumnName("eop_contingency")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopLiquidityDay6)
                .HasColumnName("eop_liq_d6")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopLiquidityDay14)
                .HasColumnName("eop_liq_d14")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopLiquidityDay22)
                .HasColumnName("eop_liq_d22")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopLiquidityEndOfMonth)
                .HasColumnName("eop_liq_eop")
                .HasColumnType("numeric(20,2)");
            // Same converter as the one on EopManagementForecastDate, written out again for each
            // date column. A change to how dates are stored has to be made in every copy, or the
            // columns will disagree about the Kind they return.
            entity.Property(e => e.EopFirstTransactionDate)
                .HasColumnName("eop_f_t_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopLastTransactionDate)
                .HasColumnName("eop_l_t_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopOriginalStartDate)
                .HasColumnName("eop_orig_start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopOriginalFinishDate)
                .HasColumnName("eop_orig_finish_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopAchievedPracticalCompletionDate)
                .HasColumnName("eop_ach_pract_comp_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopForecastPracticalCompletionDate)
                .HasColumnName("eop_for_pract_comp_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopForecastOffsiteDate)
                .HasColumnName("eop_for_offsite_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopForecastPaperFinishDate)
                .HasColumnName("eop_for_paper_finish_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopEotFinishDate)
                .HasColumnName("eop_eot_finish_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopEotDefectsFinishDate)
                .HasColumnName("eop_eot_def_finish_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            // numeric(6,1) allows five digits before the point and one after, so 123.45 would be
            // rounded to 123.5, and 100000 would not fit.
            entity.Property(e => e.EopEotSubmitted)
                .HasColumnName("eop_eot_submitted")
                .HasColumnType("numeric(6,1)");
            entity.Property(e => e.EopEotBallpark)
                .HasColumnName("eop_eot_ballpark")
                .HasColumnType("numeric(6,1)");
            entity.Property(e => e.EopEotApproved)
                .HasColumnName("eop_eot_approved")
                .HasColumnType("numeric(6,1)");
            entity.Property(e => e.EopPracticalCompletionDays)
                .HasColumnName("eop_prac_com_days")
                .HasColumnType("numeric(6,1)");
            // This duration column is the only one here to use two decimal places at this width,
            // which allows values up to 9999.99.
            entity.Property(e => e.EopDefectDuration)
                .HasColumnName("eop_defect_dur")
                .HasColumnType("numeric(6,2)");
            // numeric(4,0) keeps whole numbers of up to four digits, so 12.6 would come back as
            // 13, and 10000 would not fit.
            entity.Property(e => e.EopRisksUrgent)
                .HasColumnName("eop_risks_urgent")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopRisksNormal)
                .HasColumnName("eop_risks_normal")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopRisksUnderway)
                .HasColumnName("eop_risks_underway")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopRisksCompleted)
                .HasColumnName("eop_risks_completed")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopGroupIncome)
                .HasColumnName("eop_group_income")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopIncomingUrgent)
                .HasColumnName("eop_incoming_urgent")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopIncomingNormal)
                .HasColumnName("eop_incoming_normal")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopIncomingUnderway)
                .HasColumnName("eop_incoming_underway")
                .HasColumnType("numeric(4,0)");
            entity.Property(e => e.EopIncomingCompleted)
                .HasColumnName("eop_incoming_completed")
                .HasColumnType("numeric(4,0)");
            // The non-Eop amounts use the same numeric(20,2) precision as their Eop counterparts,
            // so copying a value between the two keeps it exactly.
            entity.Property(e => e.ArInvoiced)
                .HasColumnName("ar_invoiced")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArReceived)
                .HasColumnName("ar_received")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApApproved)
                .HasColumnName("ap_approved")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApPaid)
                .HasColumnName("ap_paid")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.Prepay)
                .HasColumnName("prepay")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApOrderAccrued)
                .HasColumnName("ap_order_accrued")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.CurrentContributionCalculated)
                .HasColumnName("cur_cont_calc")
                .HasColumnType("numeric(20,2)");
            // TurnoverFye has no Eop column alongside it, and ManagementAccrued below is likewise
            // the only accrued management figure in this class.
            entity.Property(e => e.TurnoverFye)
                .HasColumnName("turnover_fye")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ManagementContributionFinal)
                .HasColumnName("mgt_cont_final")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ManagementTurn)
                .HasColumnName("mgt_turn")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ManagementContributionEarned)
                .HasColumnName("mgt_cont_earned")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ManagementAccrued)
                .HasColumnName("mgt_accrued")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArInvoiced1000)
                .HasColumnName("ar_invoiced_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArReceived1000)
                .HasColumnName("ar_received_1000")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArInvoicedAdditional)
                .HasColumnName("ar_invoiced_addit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArReceivedAdditional)
                .HasColumnName("ar_received_addit")
                .HasColumnType("numeric(20,2)");
            // This column uses the same conversion as the other date columns, so a snapshot keeps
            // the calendar date it was given. It is nullable and is not part of the key, so the
            // year and month decide which row a snapshot belongs to.
            entity.Property(e => e.SnapshotDate)
                .HasColumnName("snapshot_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            // Each old and current pair, such as ArOncosts and ArOldOncosts, is just two
            // independent columns; nothing here moves a value from one to the other.
            entity.Property(e => e.ArOncosts)
                .HasColumnName("ar_oncosts")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArOldOncosts)
                .HasColumnName("ar_old_oncosts")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApOtherAmount)
                .HasColumnName("ap_otheramt")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApOldOtherAmount)
                .HasColumnName("ap_old_otheramt")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ApInputTax)
                .HasColumnName("ap_input_tax")
                .HasColumnType("numeric(20,2)");
            // The trial balance date uses the shared converter too, so it reads back labelled UTC
            // on the same calendar day it was saved with.
            entity.Property(e => e.TrialBalanceDate)
                .HasColumnName("tb_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.EopTotalContractValues)
                .HasColumnName("eop_total_contract_values")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopArDeposit)
                .HasColumnName("eop_ar_deposit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ArDeposit)
                .HasColumnName("ar_deposit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.EopForecastIncomeAdditional)
                .HasColumnName("eop_fcst_income_addit")
                .HasColumnType("numeric(20,2)");
            entity.Property(e => e.ForecastIncomeAdditional)
                .HasColumnName("fcst_income_addit")
                .HasColumnType("numeric(20,2)");

            // Links each row to Project by matching ProjectCode on both sides; the foreign key is
            // a non-nullable string, so the relationship is required. If Project.ProjectCode is
            // not Project's primary key, HasPrincipalKey makes EF Core treat it as an alternate
            // key, which requires unique values. With DeleteBehavior.NoAction, EF Core neither
            // cascades to nor clears these rows when a project is deleted, so deleting a project
            // that still has history rows is left to the database constraint, which refuses it.
            entity.HasOne(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
