/*
 * Maps one row of the payrpcmast table to a class whose nullable properties mirror the table's
 * columns, keyed by the string RpcId. Column names are set twice: once in the Column attributes
 * and again in ConfigureModelBuilder. ConfigureModelBuilder also sets the key, string lengths,
 * numeric precision and date conversions. When both places name a column, EF Core uses the fluent
 * setting, so the two must stay equal. Date columns go through a converter that stores a calendar
 * day and reads it back tagged as UTC.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// The Table attribute is the only place the table name is set, because ConfigureModelBuilder never
/// calls ToTable. Renaming the class therefore leaves the table name unchanged.
/// </summary>
[Table("payrpcmast")]
public class PayRpcMaster
{
    /// <summary>
    /// The required modifier forces every object initializer to set RpcId. This matters because
    /// RpcId is the key, and EF Core does not generate string keys by convention.
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// StartId is an int in C#, but its column is numeric(2,0). Only values from -99 to 99 fit in
    /// the database, even though the property accepts any int.
    /// </summary>
    [Column("start_id")]
    public int StartId { get; set; }

    /// <summary>
    /// Declared as a DateTime, but ConfigureModelBuilder maps it to a date column, so any time of
    /// day set here does not survive a save and reload.
    /// </summary>
    [Column("birth_date")]
    public DateTime? BirthDate { get; set; }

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

    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    [Column("term_date")]
    public DateTime? TerminationDate { get; set; }

    [Column("term_519")]
    public string? Termination519 { get; set; }

    [Column("resident_fl")]
    public string? ResidentFlag { get; set; }

    [Column("company")]
    public string? Company { get; set; }

    [Column("class_508")]
    public string? Class508 { get; set; }

    [Column("charge_507")]
    public string? Charge507 { get; set; }

    [Column("state_payroll_tax_fl")]
    public string? StatePayrollTaxFlag { get; set; }

    [Column("pay_region_221")]
    public string? PayRegion221 { get; set; }

    [Column("nfolio_note_225")]
    public string? NfolioNote225 { get; set; }

    [Column("note_225_t")]
    public string? Note225T { get; set; }

    [Column("normal_pay_period_503")]
    public string? NormalPayPeriod503 { get; set; }

    [Column("normal_hrs_period")]
    public decimal? NormalHoursPeriod { get; set; }

    [Column("payroll_start")]
    public DateTime? PayrollStart { get; set; }

    [Column("paid_to_date")]
    public DateTime? PaidToDate { get; set; }

    [Column("last_payrun")]
    public decimal? LastPayRun { get; set; }

    [Column("last_payg_summary_year")]
    public string? LastPaygSummaryYear { get; set; }

    [Column("last_payroll_proj")]
    public string? LastPayrollProject { get; set; }

    [Column("leave_rdo_hrs")]
    public decimal? LeaveRdoHours { get; set; }

    [Column("leave_average_hrs")]
    public decimal? LeaveAverageHours { get; set; }

    [Column("timesheet_method_533")]
    public string? TimesheetMethod533 { get; set; }

    [Column("timesheet_approver_535")]
    public string? TimesheetApprover535 { get; set; }

    [Column("timesheet_approver_rpc")]
    public string? TimesheetApproverRpc { get; set; }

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

    [Column("leave_personal_hrs")]
    public decimal? LeavePersonalHours { get; set; }

    [Column("leave_annual_hrs")]
    public decimal? LeaveAnnualHours { get; set; }

    [Column("leave_500_hrs")]
    public decimal? Leave500Hours { get; set; }

    [Column("leave_600_hrs")]
    public decimal? Leave600Hours { get; set; }

    [Column("leave_800_hrs")]
    public decimal? Leave800Hours { get; set; }

    [Column("leave_long_service_hrs")]
    public decimal? LeaveLongServiceHours { get; set; }

    [Column("leave_unpaid_hrs")]
    public decimal? LeaveUnpaidHours { get; set; }

    /// <summary>
    /// This amount and the two below it are nullable, so a row can store NULL rather than zero.
    /// Code that adds them must treat null separately from 0.
    /// </summary>
    [Column("cash")]
    public decimal? Cash { get; set; }

    [Column("cheque")]
    public decimal? Cheque { get; set; }

    [Column("direct_deposit")]
    public decimal? DirectDeposit { get; set; }

    [Column("pay_remainder_514")]
    public string? PayRemainder514 { get; set; }

    [Column("timesheet_enterer_rpc")]
    public string? TimesheetEntererRpc { get; set; }

    [Column("nfolio_note_230")]
    public string? NfolioNote230 { get; set; }

    [Column("note_230_t")]
    public string? Note230T { get; set; }

    [Column("tax_title")]
    public string? TaxTitle { get; set; }

    [Column("prev_family_name")]
    public string? PreviousFamilyName { get; set; }

    [Column("emp_basis_506")]
    public string? EmploymentBasis506 { get; set; }

    [Column("tax_file")]
    public string? TaxFile { get; set; }

    [Column("tax_payseq")]
    public string? TaxPaySequence { get; set; }

    [Column("dft_income_stream_seq")]
    public string? DefaultIncomeStreamSequence { get; set; }

    [Column("cessation_518")]
    public string? Cessation518 { get; set; }

    /// <summary>
    /// Registers this class's mapping on the given ModelBuilder, and takes effect only when called
    /// while EF Core builds the model, such as from OnModelCreating. Each property shown above is
    /// configured again here. Strings get a length, decimals get a numeric type, and dates get a
    /// date type plus a converter.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Entity<PayRpcMaster> returns a builder for this class. The lambda runs during model
        // building, and every setting inside it applies only to this entity.
        modelBuilder.Entity<PayRpcMaster>(entity =>
        {
            // RpcId is the single-column primary key. Two instances with the same RpcId are the
            // same row to one context, and EF Core refuses to track both at once.
            entity.HasKey(e => e.RpcId);

            // IsRequired repeats what the key and the non-nullable string already imply. The
            // length of 6 sets the key column's size.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            // The explicit numeric type replaces the integer column type EF Core would otherwise
            // choose for an int property.
            entity.Property(e => e.StartId)
                .HasColumnName("start_id")
                .HasColumnType("numeric(2,0)");

            // Writes keep the calendar date of any non-UTC value and tag it as UTC, so Local and
            // Unspecified values are stored as the day they show once the date column drops the
            // time part. For example, local midnight on 1 March at UTC+10 is stored as 1 March.
            // Reads only tag the stored value as UTC without shifting it, so a UTC midnight value
            // round-trips unchanged. Null passes through as null in both directions.
            entity.Property(e => e.BirthDate)
                .HasColumnName("birth_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // HasMaxLength sets the column size used in the schema and in query parameters. EF
            // Core does not cut or reject a longer string itself, so a two-character value here
            // would meet the limit only in the database.
            entity.Property(e => e.Sex)
                .HasColumnName("sex")
                .HasMaxLength(1);

            entity.Property(e => e.Address1)
                .HasColumnName("address1")
                .HasMaxLength(40);

            entity.Property(e => e.Address2)
                .HasColumnName("address2")
                .HasMaxLength(40);

            entity.Property(e => e.Town)
                .HasColumnName("town")
                .HasMaxLength(30);

            entity.Property(e => e.State)
                .HasColumnName("state")
                .HasMaxLength(10);

            entity.Property(e => e.Postcode)
                .HasColumnName("postcode")
                .HasMaxLength(10);

            entity.Property(e => e.Country)
                .HasColumnName("country")
                .HasMaxLength(20);

            entity.Property(e => e.Country222)
                .HasColumnName("country_222")
                .HasMaxLength(3);

            entity.Property(e => e.IdCard)
                .HasColumnName("id_card")
                .HasMaxLength(16);

            // Same UTC conversion as BirthDate. A local date written east of UTC keeps its
            // calendar day.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // Same UTC conversion as BirthDate. Keep it identical to StartDate so both ends of
            // employment are stored the same way.
            entity.Property(e => e.TerminationDate)
                .HasColumnName("term_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.Termination519)
                .HasColumnName("term_519")
                .HasMaxLength(1);

            entity.Property(e => e.ResidentFlag)
                .HasColumnName("resident_fl")
                .HasMaxLength(1);

            entity.Property(e => e.Company)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.Class508)
                .HasColumnName("class_508")
                .HasMaxLength(6);

            entity.Property(e => e.Charge507)
                .HasColumnName("charge_507")
                .HasMaxLength(6);

            entity.Property(e => e.StatePayrollTaxFlag)
                .HasColumnName("state_payroll_tax_fl")
                .HasMaxLength(1);

            entity.Property(e => e.PayRegion221)
                .HasColumnName("pay_region_221")
                .HasMaxLength(2);

            entity.Property(e => e.NfolioNote225)
                .HasColumnName("nfolio_note_225")
                .HasMaxLength(9);

            entity.Property(e => e.Note225T)
                .HasColumnName("note_225_t")
                .HasMaxLength(40);

            entity.Property(e => e.NormalPayPeriod503)
                .HasColumnName("normal_pay_period_503")
                .HasMaxLength(2);

            // numeric(6,1) keeps five digits before the point and one after. So 37.5 fits while
            // 123456.0 does not. LeaveRdoHours and LeaveAverageHours use the same type.
            entity.Property(e => e.NormalHoursPeriod)
                .HasColumnName("normal_hrs_period")
                .HasColumnType("numeric(6,1)");

            // PayrollStart uses the same converter as BirthDate. Only non-UTC values are cut to
            // their Date first. A UTC value such as 14:00 UTC is passed on with its time, which
            // the date column then drops, so a UTC instant keeps its UTC day rather than a local
            // one.
            entity.Property(e => e.PayrollStart)
                .HasColumnName("payroll_start")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // Same converter again. Reads tag the stored day as UTC, so calling ToLocalTime on
            // PaidToDate west of UTC shows the previous day. For example, UTC midnight seen at
            // UTC-5 becomes 19:00 on the day before.
            entity.Property(e => e.PaidToDate)
                .HasColumnName("paid_to_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // numeric(6,0) holds whole numbers up to 999999. Although LastPayRun is a decimal, the
            // column keeps no fractional part.
            entity.Property(e => e.LastPayRun)
                .HasColumnName("last_payrun")
                .HasColumnType("numeric(6,0)");

            entity.Property(e => e.LastPaygSummaryYear)
                .HasColumnName("last_payg_summary_year")
                .HasMaxLength(4);

            entity.Property(e => e.LastPayrollProject)
                .HasColumnName("last_payroll_proj")
                .HasMaxLength(7);

            entity.Property(e => e.LeaveRdoHours)
                .HasColumnName("leave_rdo_hrs")
                .HasColumnType("numeric(6,1)");

            entity.Property(e => e.LeaveAverageHours)
                .HasColumnName("leave_average_hrs")
                .HasColumnType("numeric(6,1)");

            entity.Property(e => e.TimesheetMethod533)
                .HasColumnName("timesheet_method_533")
                .HasMaxLength(1);

            entity.Property(e => e.TimesheetApprover535)
                .HasColumnName("timesheet_approver_535")
                .HasMaxLength(1);

            entity.Property(e => e.TimesheetApproverRpc)
                .HasColumnName("timesheet_approver_rpc")
                .HasMaxLength(6);

            // numeric(20,2) allows 18 digits before the point and two after. It is shared by the
            // six average-rate columns and by Cash, Cheque and DirectDeposit below.
            entity.Property(e => e.AveragePayHourLastPay)
                .HasColumnName("ave_pay_hr_last_pay")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AverageCostHourLastPay)
                .HasColumnName("ave_cost_hr_last_pay")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AveragePayHourLastYear)
                .HasColumnName("ave_pay_hr_last_yr")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AverageCostHourLastYear)
                .HasColumnName("ave_cost_hr_last_yr")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AveragePayHourYtd)
                .HasColumnName("ave_pay_hr_ytd")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.AverageCostHourYtd)
                .HasColumnName("ave_cost_hr_ytd")
                .HasColumnType("numeric(20,2)");

            // The leave balances use numeric(15,4): up to 11 digits before the point and four
            // after. So 7.6125 hours keeps all four decimals, where the numeric(6,1) hour columns
            // above would keep only one.
            entity.Property(e => e.LeavePersonalHours)
                .HasColumnName("leave_personal_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.LeaveAnnualHours)
                .HasColumnName("leave_annual_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.Leave500Hours)
                .HasColumnName("leave_500_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.Leave600Hours)
                .HasColumnName("leave_600_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.Leave800Hours)
                .HasColumnName("leave_800_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.LeaveLongServiceHours)
                .HasColumnName("leave_long_service_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.LeaveUnpaidHours)
                .HasColumnName("leave_unpaid_hrs")
                .HasColumnType("numeric(15,4)");

            entity.Property(e => e.Cash)
                .HasColumnName("cash")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.Cheque)
                .HasColumnName("cheque")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.DirectDeposit)
                .HasColumnName("direct_deposit")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.PayRemainder514)
                .HasColumnName("pay_remainder_514")
                .HasMaxLength(1);

            entity.Property(e => e.TimesheetEntererRpc)
                .HasColumnName("timesheet_enterer_rpc")
                .HasMaxLength(6);

            entity.Property(e => e.NfolioNote230)
                .HasColumnName("nfolio_note_230")
                .HasMaxLength(9);

            entity.Property(e => e.Note230T)
                .HasColumnName("note_230_t")
                .HasMaxLength(40);

            entity.Property(e => e.TaxTitle)
                .HasColumnName("tax_title")
                .HasMaxLength(4);

            entity.Property(e => e.PreviousFamilyName)
                .HasColumnName("prev_family_name")
                .HasMaxLength(30);

            entity.Property(e => e.EmploymentBasis506)
                .HasColumnName("emp_basis_506")
                .HasMaxLength(1);

            // TaxFile is the only string here given an explicit text type and no length, so it is
            // the one string column without a size limit from this mapping.
            entity.Property(e => e.TaxFile)
                .HasColumnName("tax_file")
                .HasColumnType("text");

            entity.Property(e => e.TaxPaySequence)
                .HasColumnName("tax_payseq")
                .HasMaxLength(4);

            entity.Property(e => e.DefaultIncomeStreamSequence)
                .HasColumnName("dft_income_stream_seq")
                .HasMaxLength(1);

            entity.Property(e => e.Cessation518)
                .HasColumnName("cessation_518")
                .HasMaxLength(1);
        });
    }
}
