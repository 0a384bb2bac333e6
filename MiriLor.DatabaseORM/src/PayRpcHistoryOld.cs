/*
 * Maps one row of the payrpchist_old table to an Entity Framework Core entity, with each row
 * identified by the pair RpcId and StartId. Each property carries a [Column] attribute. The static
 * ConfigureModelBuilder repeats those column names and adds the composite key, string length
 * limits, numeric precision and a date conversion. Fluent settings made there take precedence over
 * the attributes. The key, lengths and conversions apply only when this method is called on the
 * ModelBuilder while the context builds its model. Every DateTime? property is read back with Kind
 * Utc, and only its calendar day is stored.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Only this attribute sets the table name, because ConfigureModelBuilder sets columns and the key
/// but never calls ToTable. Without it, EF would name the table by its own convention.
/// </summary>
[Table("payrpchist_old")]
public class PayRpcHistoryOld
{
    // --- Primary Key (Composite) ---
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// StartId is the second half of the composite key declared in ConfigureModelBuilder. The same
    /// RpcId can appear in several rows as long as StartId differs, so one RpcId with StartId 1 and
    /// the same RpcId with StartId 2 are separate rows. The column is numeric(2,0), so only whole
    /// numbers from -99 to 99 fit, even though the property is a decimal.
    /// </summary>
    [Column("start_id")]
    public decimal StartId { get; set; }

    // --- Personal Details ---
    [Column("birth_date")]
    public DateTime? BirthDate { get; set; }

    /// <summary>
    /// Nullable string properties map to optional columns. The length limits for these personal
    /// fields, such as one character here and 40 for each address line, are set in
    /// ConfigureModelBuilder and not by attributes.
    /// </summary>
    [Column("sex")]
    public string? Sex { get; set; }

    [Column("address1")]
    public string? Address1 { get; set; }

    [Column("address2")]
    public string? Address2 { get; set; }

    [Column("town")]
    public string? Town { get; set; }

    [Column("state")]
    public string? State { get; set; }

    [Column("postcode")]
    public string? Postcode { get; set; }

    [Column("country")]
    public string? Country { get; set; }

    [Column("country_222")]
    public string? Country222 { get; set; }

    [Column("id_card")]
    public string? IdCard { get; set; }

    // --- Employment Dates ---
    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// Like every date property here, this one goes through the UTC conversion in
    /// ConfigureModelBuilder. After a round trip it holds midnight of the stored day with Kind Utc,
    /// not the exact value that was assigned.
    /// </summary>
    [Column("term_date")]
    public DateTime? TerminationDate { get; set; }

    [Column("term_519")]
    public string? Termination519 { get; set; }

    // --- Tax Details ---
    [Column("tax_file")]
    public string? TaxFile { get; set; }

    [Column("tax_payseq")]
    public string? TaxPaySequence { get; set; }

    [Column("tax_type_512")]
    public string? TaxType512 { get; set; }

    [Column("resident_fl")]
    public string? ResidentFlag { get; set; }

    [Column("tax_free_threshold_fl")]
    public string? TaxFreeThresholdFlag { get; set; }

    [Column("family_benefit_fl")]
    public string? FamilyBenefitFlag { get; set; }

    [Column("help_debt_fl")]
    public string? HelpDebtFlag { get; set; }

    [Column("medicare_fl")]
    public string? MedicareFlag { get; set; }

    // --- Position & Pay ---
    [Column("company")]
    public string? CompanyId { get; set; }

    [Column("emp_type_505")]
    public string? EmploymentType505 { get; set; }

    [Column("class_508")]
    public string? Class508 { get; set; }

    [Column("charge_507")]
    public string? Charge507 { get; set; }

    [Column("nfolio_note_225")]
    public string? NfolioNote225 { get; set; }

    [Column("note_225_t")]
    public string? Note225T { get; set; }

    [Column("normal_pay_period_503")]
    public string? NormalPayPeriod503 { get; set; }

    /// <summary>
    /// Stored as numeric(6,1), with up to five digits before the point and one after. So 37.5 fits
    /// exactly, 37.55 cannot be kept at that scale, and 100000 exceeds the column.
    /// </summary>
    [Column("normal_hrs_period")]
    public decimal? NormalHoursPeriod { get; set; }

    [Column("paid_to_date")]
    public DateTime? PaidToDate { get; set; }

    /// <summary>
    /// Stored as numeric(6,0), so only whole numbers of up to six digits fit. The decimal property
    /// itself would accept fractions that the column cannot hold.
    /// </summary>
    [Column("last_payrun")]
    public decimal? LastPayRun { get; set; }

    // --- Mid-Month Pay ---
    [Column("mid_month_value")]
    public decimal? MidMonthValue { get; set; }

    [Column("mid_month_carry_fwd")]
    public decimal? MidMonthCarryForward { get; set; }

    // --- Tax Summary History ---
    [Column("last_payg_summary_year")]
    public string? LastPaygSummaryYear { get; set; }

    // --- Leave ---
    [Column("leave_rdo_hrs")]
    public decimal? LeaveRdoHours { get; set; }

    [Column("leave_average_hrs")]
    public decimal? LeaveAverageHours { get; set; }

    // --- Timesheets ---
    [Column("timesheet_method_533")]
    public string? TimesheetMethod533 { get; set; }

    [Column("timesheet_approver_535")]
    public string? TimesheetApprover535 { get; set; }

    /// <summary>
    /// Holds up to six characters, the same limit that ConfigureModelBuilder sets on the RpcId key
    /// column.
    /// </summary>
    [Column("timesheet_approver_rpc")]
    public string? TimesheetApproverRpc { get; set; }

    // --- Average FTE Calcs ---
    [Column("ave_pay_hr_last_pay")]
    public decimal? AveragePayHourLastPay { get; set; }

    [Column("ave_cost_hr_last_pay")]
    public decimal? AverageCostHourLastPay { get; set; }

    [Column("ave_pay_hr_last_yr")]
    public decimal? AveragePayHourLastYear { get; set; }

    [Column("ave_cost_hr_last_yr")]
    public decimal? AverageCostHourLastYear { get; set; }

    [Column("ave_pay_hr_ytd")]
    public decimal? AveragePayHourYtd { get; set; }

    [Column("ave_cost_hr_ytd")]
    public decimal? AverageCostHourYtd { get; set; }

    // --- Leave Balances ---
    [Column("leave_personal_hrs")]
    public decimal? LeavePersonalHours { get; set; }

    /// <summary>
    /// Leave balances use numeric(15,4), with eleven digits before the point and four after. A
    /// balance of 7.6 is stored as 7.6000, and 123.45678 cannot be kept at full precision.
    /// </summary>
    [Column("leave_annual_hrs")]
    public decimal? LeaveAnnualHours { get; set; }

    [Column("leave_500_hrs")]
    public decimal? Leave500Hours { get; set; }

    [Column("leave_600_hrs")]
    public decimal? Leave600Hours { get; set; }

    [Column("leave_long_service_hrs")]
    public decimal? LeaveLongServiceHours { get; set; }

    [Column("leave_unpaid_hrs")]
    public decimal? LeaveUnpaidHours { get; set; }

    // --- Severance ---
    [Column("severance_rule")]
    public string? SeveranceRule { get; set; }

    [Column("severance_pay")]
    public decimal? SeverancePay { get; set; }

    // --- Payment Splits ---
    [Column("cash")]
    public decimal? Cash { get; set; }

    /// <summary>
    /// Cash, cheque and direct deposit amounts are each stored as numeric(20,2), with two decimal
    /// places and up to eighteen digits before the point. Nothing in this class relates the three
    /// values to each other.
    /// </summary>
    [Column("cheque")]
    public decimal? Cheque { get; set; }

    [Column("direct_deposit")]
    public decimal? DirectDeposit { get; set; }

    // --- Misc Flags & Tax Settings ---
    [Column("pay_remainder_514")]
    public string? PayRemainder514 { get; set; }

    [Column("timesheet_enterer_rpc")]
    public string? TimesheetEntererRpc { get; set; }

    [Column("senior_aust_fl")]
    public string? SeniorAustralianFlag { get; set; }

    [Column("tax_excempt_511")]
    public string? TaxExempt511 { get; set; }

    [Column("tax_title")]
    public string? TaxTitle { get; set; }

    [Column("zone_fl")]
    public string? ZoneFlag { get; set; }

    [Column("fin_sup_fl")]
    public string? FinancialSupportFlag { get; set; }

    [Column("leave_loading_fl")]
    public string? LeaveLoadingFlag { get; set; }

    [Column("prev_family_name")]
    public string? PreviousFamilyName { get; set; }

    // --- Medicare Flags ---
    [Column("medi_increase_fl")]
    public string? MedicareIncreaseFlag { get; set; }

    [Column("medi_full_exempt_fl")]
    public string? MedicareFullExemptFlag { get; set; }

    [Column("medi_half_exempt_fl")]
    public string? MedicareHalfExemptFlag { get; set; }

    [Column("medi_reduction_fl")]
    public string? MedicareReductionFlag { get; set; }

    [Column("spouse_fl")]
    public string? SpouseFlag { get; set; }

    [Column("medi_income_fl")]
    public string? MedicareIncomeFlag { get; set; }

    /// <summary>
    /// Stored as numeric(2,0), so this count holds only whole numbers up to 99.
    /// </summary>
    [Column("children")]
    public decimal? Children { get; set; }

    [Column("tax_offset_amount")]
    public decimal? TaxOffsetAmount { get; set; }

    [Column("declar_date")]
    public DateTime? DeclarationDate { get; set; }

    [Column("medi_declar_date")]
    public DateTime? MedicareDeclarationDate { get; set; }

    [Column("tax_ave_fl")]
    public string? TaxAverageFlag { get; set; }

    // --- Advanced Payroll Fields ---
    [Column("last_payroll_proj")]
    public string? LastPayrollProject { get; set; }

    [Column("nfolio_note_230")]
    public string? NfolioNote230 { get; set; }

    [Column("note_230_t")]
    public string? Note230T { get; set; }

    [Column("leave_800_hrs")]
    public decimal? Leave800Hours { get; set; }

    [Column("mid_month_adj")]
    public decimal? MidMonthAdjustment { get; set; }

    [Column("levy_fl")]
    public string? LevyFlag { get; set; }

    [Column("dependent_spouse_fl")]
    public string? DependentSpouseFlag { get; set; }

    [Column("invalid_fl")]
    public string? InvalidFlag { get; set; }

    [Column("os_forces_fl")]
    public string? OverseasForcesFlag { get; set; }

    [Column("state_payroll_tax_fl")]
    public string? StatePayrollTaxFlag { get; set; }

    /// <summary>
    /// Stored as numeric(20,0), which allows whole numbers of up to twenty digits. That still fits
    /// inside the range of a .NET decimal.
    /// </summary>
    [Column("tfn_declar_id")]
    public decimal? TfnDeclarationId { get; set; }

    [Column("medi_declar_id")]
    public decimal? MedicareDeclarationId { get; set; }

    [Column("payroll_start")]
    public DateTime? PayrollStart { get; set; }

    [Column("backpacker_fl")]
    public string? BackpackerFlag { get; set; }

    [Column("pay_region_221")]
    public string? PayRegion221 { get; set; }

    [Column("tfn_onboard_signed_fl")]
    public string? TfnOnboardSignedFlag { get; set; }

    // --- Configuration Method ---
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Entity<PayRpcHistoryOld> collects every setting for this class in one lambda. Each
        // HasColumnName here matches the [Column] attribute on its property. Because fluent
        // configuration wins over attributes, a rename made only in an attribute would not change
        // the mapped column.
        modelBuilder.Entity<PayRpcHistoryOld>(entity =>
        {
            // EF Core finds no key by convention on this class, since it has no Id-style property,
            // so this composite key is what lets rows be tracked and updated. The anonymous type
            // fixes the key order as RpcId, then StartId. Two tracked instances with the same pair
            // cannot coexist in one context.
            entity.HasKey(e => new { e.RpcId, e.StartId });

            // RpcId allows up to six characters and must not be null. The required modifier makes
            // callers set RpcId in object initializers, while IsRequired makes the column itself
            // reject null. EF Core does not check the length before saving, so a seven-character
            // value is left to the database column to handle.
            entity.Property(e => e.RpcId)
                  .HasColumnName("rpc")
                  .HasMaxLength(6)
                  .IsRequired();

            // Key columns must be non-null. Here numeric(2,0) limits StartId to two whole digits,
            // the same range noted on the property.
            entity.Property(e => e.StartId)
                  .HasColumnName("start_id")
                  .HasColumnType("numeric(2,0)")
                  .IsRequired();

            // Each date column uses the same two-way conversion. On write, a Utc value is kept as
            // is. A Local or Unspecified value is labelled Utc by SpecifyKind without shifting, so
            // its own calendar day is kept. The column type is date, so only the calendar day is
            // kept. For example, local midnight on the 5th at UTC+10 is stored as the 5th. On read,
            // the stored midnight is labelled Utc by SpecifyKind without shifting, so values always
            // come back with Kind Utc. Null passes through unchanged both ways.
            entity.Property(e => e.BirthDate).HasColumnName("birth_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            // The flag and code columns in this list are capped at one character. Nothing in this
            // class checks which values they hold.
            entity.Property(e => e.Sex).HasColumnName("sex").HasMaxLength(1);
            entity.Property(e => e.Address1).HasColumnName("address1").HasMaxLength(40);
            entity.Property(e => e.Address2).HasColumnName("address2").HasMaxLength(40);
            entity.Property(e => e.Town).HasColumnName("town").HasMaxLength(30);
            entity.Property(e => e.State).HasColumnName("state").HasMaxLength(10);
            entity.Property(e => e.Postcode).HasColumnName("postcode").HasMaxLength(10);
            entity.Property(e => e.Country).HasColumnName("country").HasMaxLength(20);
            // Country allows 20 characters, while Country222 allows 3. They are mapped as
            // independent columns, and nothing keeps them in step.
            entity.Property(e => e.Country222).HasColumnName("country_222").HasMaxLength(3);
            entity.Property(e => e.IdCard).HasColumnName("id_card").HasMaxLength(16);
            // The conversion lambdas are written out again for each date property instead of being
            // shared. A change to the BirthDate conversion leaves this one and the others
            // unchanged unless each is edited.
            entity.Property(e => e.StartDate).HasColumnName("start_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.TerminationDate).HasColumnName("term_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.Termination519).HasColumnName("term_519").HasMaxLength(1);
            entity.Property(e => e.TaxFile).HasColumnName("tax_file").HasMaxLength(16);
            entity.Property(e => e.TaxPaySequence).HasColumnName("tax_payseq").HasMaxLength(4);
            entity.Property(e => e.TaxType512).HasColumnName("tax_type_512").HasMaxLength(1);
            entity.Property(e => e.ResidentFlag).HasColumnName("resident_fl").HasMaxLength(1);
            entity.Property(e => e.TaxFreeThresholdFlag).HasColumnName("tax_free_threshold_fl").HasMaxLength(1);
            entity.Property(e => e.FamilyBenefitFlag).HasColumnName("family_benefit_fl").HasMaxLength(1);
            entity.Property(e => e.HelpDebtFlag).HasColumnName("help_debt_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareFlag).HasColumnName("medicare_fl").HasMaxLength(1);
            // CompanyId maps to the column company and holds at most one character.
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.EmploymentType505).HasColumnName("emp_type_505").HasMaxLength(1);
            entity.Property(e => e.Class508).HasColumnName("class_508").HasMaxLength(6);
            entity.Property(e => e.Charge507).HasColumnName("charge_507").HasMaxLength(6);
            // The 225 note pair is split into a nine-character column and a forty-character text
            // column. The 230 pair further down uses the same two lengths.
            entity.Property(e => e.NfolioNote225).HasColumnName("nfolio_note_225").HasMaxLength(9);
            entity.Property(e => e.Note225T).HasColumnName("note_225_t").HasMaxLength(40);
            entity.Property(e => e.NormalPayPeriod503).HasColumnName("normal_pay_period_503").HasMaxLength(2);
            entity.Property(e => e.NormalHoursPeriod).HasColumnName("normal_hrs_period").HasColumnType("numeric(6,1)");
            // The date column type drops the time of day. A value assigned at 17:30 comes back
            // after a round trip as midnight of that day with Kind Utc.
            entity.Property(e => e.PaidToDate).HasColumnName("paid_to_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.LastPayRun).HasColumnName("last_payrun").HasColumnType("numeric(6,0)");
            // Money and average values in this mapping use numeric(20,2), which keeps two decimal
            // places. A value such as 12.345 cannot be stored at that precision.
            entity.Property(e => e.MidMonthValue).HasColumnName("mid_month_value").HasColumnType("numeric(20,2)");
            entity.Property(e => e.MidMonthCarryForward).HasColumnName("mid_month_carry_fwd").HasColumnType("numeric(20,2)");
            // The summary year is kept as a string of up to four characters, not as a number, so
            // any comparison on it is a text comparison.
            entity.Property(e => e.LastPaygSummaryYear).HasColumnName("last_payg_summary_year").HasMaxLength(4);
            entity.Property(e => e.LeaveRdoHours).HasColumnName("leave_rdo_hrs").HasColumnType("numeric(6,1)");
            entity.Property(e => e.LeaveAverageHours).HasColumnName("leave_average_hrs").HasColumnType("numeric(6,1)");
            entity.Property(e => e.TimesheetMethod533).HasColumnName("timesheet_method_533").HasMaxLength(1);
            entity.Property(e => e.TimesheetApprover535).HasColumnName("timesheet_approver_535").HasMaxLength(1);
            entity.Property(e => e.TimesheetApproverRpc).HasColumnName("timesheet_approver_rpc").HasMaxLength(6);
            entity.Property(e => e.AveragePayHourLastPay).HasColumnName("ave_pay_hr_last_pay").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AverageCostHourLastPay).HasColumnName("ave_cost_hr_last_pay").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AveragePayHourLastYear).HasColumnName("ave_pay_hr_last_yr").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AverageCostHourLastYear).HasColumnName("ave_cost_hr_last_yr").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AveragePayHourYtd).HasColumnName("ave_pay_hr_ytd").HasColumnType("numeric(20,2)");
            entity.Property(e => e.AverageCostHourYtd).HasColumnName("ave_cost_hr_ytd").HasColumnType("numeric(20,2)");
            // All leave-hour balances except the RDO and average hours share numeric(15,4). Those
            // two use numeric(6,1) above, so the same hours value can fit one leave field and
            // overflow another.
            entity.Property(e => e.LeavePersonalHours).HasColumnName("leave_personal_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.LeaveAnnualHours).HasColumnName("leave_annual_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.Leave500Hours).HasColumnName("leave_500_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.Leave600Hours).HasColumnName("leave_600_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.LeaveLongServiceHours).HasColumnName("leave_long_service_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.LeaveUnpaidHours).HasColumnName("leave_unpaid_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.SeveranceRule).HasColumnName("severance_rule").HasMaxLength(6);
            entity.Property(e => e.SeverancePay).HasColumnName("severance_pay").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Cash).HasColumnName("cash").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Cheque).HasColumnName("cheque").HasColumnType("numeric(20,2)");
            entity.Property(e => e.DirectDeposit).HasColumnName("direct_deposit").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PayRemainder514).HasColumnName("pay_remainder_514").HasMaxLength(1);
            entity.Property(e => e.TimesheetEntererRpc).HasColumnName("timesheet_enterer_rpc").HasMaxLength(6);
            entity.Property(e => e.SeniorAustralianFlag).HasColumnName("senior_aust_fl").HasMaxLength(1);
            entity.Property(e => e.TaxExempt511).HasColumnName("tax_excempt_511").HasMaxLength(1);
            entity.Property(e => e.TaxTitle).HasColumnName("tax_title").HasMaxLength(4);
            entity.Property(e => e.ZoneFlag).HasColumnName("zone_fl").HasMaxLength(1);
            entity.Property(e => e.FinancialSupportFlag).HasColumnName("fin_sup_fl").HasMaxLength(1);
            entity.Property(e => e.LeaveLoadingFlag).HasColumnName("leave_loading_fl").HasMaxLength(1);
            entity.Property(e => e.PreviousFamilyName).HasColumnName("prev_family_name").HasMaxLength(30);
            entity.Property(e => e.MedicareIncreaseFlag).HasColumnName("medi_increase_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareFullExemptFlag).HasColumnName("medi_full_exempt_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareHalfExemptFlag).HasColumnName("medi_half_exempt_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareReductionFlag).HasColumnName("medi_reduction_fl").HasMaxLength(1);
            entity.Property(e => e.SpouseFlag).HasColumnName("spouse_fl").HasMaxLength(1);
            entity.Property(e => e.MedicareIncomeFlag).HasColumnName("medi_income_fl").HasMaxLength(1);
            entity.Property(e => e.Children).HasColumnName("children").HasColumnType("numeric(2,0)");
            entity.Property(e => e.TaxOffsetAmount).HasColumnName("tax_offset_amount").HasColumnType("numeric(20,2)");
            // Both declaration dates use the same UTC conversion as BirthDate, so a local value
            // is stored as its own calendar day whatever the offset.
            entity.Property(e => e.DeclarationDate).HasColumnName("declar_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.MedicareDeclarationDate).HasColumnName("medi_declar_date").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.TaxAverageFlag).HasColumnName("tax_ave_fl").HasMaxLength(1);
            // Allows seven characters, one more than the six allowed for RPC-style columns such as
            // RpcId.
            entity.Property(e => e.LastPayrollProject).HasColumnName("last_payroll_proj").HasMaxLength(7);
            entity.Property(e => e.NfolioNote230).HasColumnName("nfolio_note_230").HasMaxLength(9);
            entity.Property(e => e.Note230T).HasColumnName("note_230_t").HasMaxLength(40);
            // Leave800Hours uses the same numeric(15,4) scale as the other leave balances.
            entity.Property(e => e.Leave800Hours).HasColumnName("leave_800_hrs").HasColumnType("numeric(15,4)");
            entity.Property(e => e.MidMonthAdjustment).HasColumnName("mid_month_adj").HasColumnType("numeric(20,2)");
            entity.Property(e => e.LevyFlag).HasColumnName("levy_fl").HasMaxLength(1);
            entity.Property(e => e.DependentSpouseFlag).HasColumnName("dependent_spouse_fl").HasMaxLength(1);
            entity.Property(e => e.InvalidFlag).HasColumnName("invalid_fl").HasMaxLength(1);
            entity.Property(e => e.OverseasForcesFlag).HasColumnName("os_forces_fl").HasMaxLength(1);
            entity.Property(e => e.StatePayrollTaxFlag).HasColumnName("state_payroll_tax_fl").HasMaxLength(1);
            // Both declaration ids are whole-number numeric(20,0) columns. No foreign key or link
            // to the declaration date columns is configured for them.
            entity.Property(e => e.TfnDeclarationId).HasColumnName("tfn_declar_id").HasColumnType("numeric(20,0)");
            entity.Property(e => e.MedicareDeclarationId).HasColumnName("medi_declar_id").HasColumnType("numeric(20,0)");
            // This last date property uses the same conversion, so an Unspecified value at any
            // hour is stored as its own calendar day.
            entity.Property(e => e.PayrollStart).HasColumnName("payroll_start").HasColumnType("date").HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            entity.Property(e => e.BackpackerFlag).HasColumnName("backpacker_fl").HasMaxLength(1);
            entity.Property(e => e.PayRegion221).HasColumnName("pay_region_221").HasMaxLength(2);
            // This is the final mapping. A property added to the class also needs its
            // HasColumnName and its length or column type set here; otherwise only its [Column]
            // name and EF defaults apply.
            entity.Property(e => e.TfnOnboardSignedFlag).HasColumnName("tfn_onboard_signed_fl").HasMaxLength(1);
        });
    }
}
