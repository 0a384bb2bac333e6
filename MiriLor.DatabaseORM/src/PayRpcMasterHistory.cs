using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// History rows for an employee, keyed by employee code plus start counter. The key and the column
/// lengths and types are set in ConfigureModelBuilder.
/// </summary>
[Table("payrpcmast_hist")]
public class PayRpcMasterHistory
{
    #region Schema

    /// <summary>
    /// Unique RPC identifier (e.g., 0Q44KX)
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// Starting record ID counter
    /// </summary>
    [Column("start_id")]
    public required int StartId { get; set; }

    /// <summary>
    /// Employee date of birth
    /// </summary>
    [Column("birth_date")]
    public DateTime? BirthDate { get; set; }

    /// <summary>
    /// Gender identifier (M/F/X)
    /// </summary>
    [Column("sex")]
    public string? Sex { get; set; }

    /// <summary>
    /// Primary address line 1
    /// </summary>
    [Column("address1")]
    public string? Address1 { get; set; }

    /// <summary>
    /// Primary address line 2
    /// </summary>
    [Column("address2")]
    public string? Address2 { get; set; }

    /// <summary>
    /// Employee's town/suburb
    /// </summary>
    [Column("town")]
    public string? Town { get; set; }

    /// <summary>
    /// Employee's state code
    /// </summary>
    [Column("state")]
    public string? State { get; set; }

    /// <summary>
    /// Employee's postal code
    /// </summary>
    [Column("postcode")]
    public string? Postcode { get; set; }

    /// <summary>
    /// Employee's country
    /// </summary>
    [Column("country")]
    public string? Country { get; set; }

    /// <summary>
    /// Employee's 3-digit country code
    /// </summary>
    [Column("country_222")]
    public string? Country222 { get; set; }

    /// <summary>
    /// Unique office or corporate identifier
    /// </summary>
    [Column("id_card")]
    public string? IdCard { get; set; }

    /// <summary>
    /// Commencement date
    /// </summary>
    [Column("start_date")]
    public DateTime? StartDate { get; set; }

    /// <summary>
    /// Employee termination date
    /// </summary>
    [Column("term_date")]
    public DateTime? TerminationDate { get; set; }

    /// <summary>
    /// Employee termination reason
    /// </summary>
    [Column("term_519")]
    public string? Termination519 { get; set; }

    /// <summary>
    /// Employee residency for earnings tax (R/N/X)
    /// </summary>
    [Column("resident_fl")]
    public string? ResidentFlag { get; set; }

    /// <summary>
    /// One-character RPC company identifier
    /// </summary>
    [Column("company")]
    public string? CompanyId { get; set; }

    /// <summary>
    /// Employee classification (up to 6 characters)
    /// </summary>
    [Column("class_508")]
    public string? Class508 { get; set; }

    /// <summary>
    /// Employee charge code (up to 6 characters)
    /// </summary>
    [Column("charge_507")]
    public string? Charge507 { get; set; }

    /// <summary>
    /// Flag determining state-specific payroll tax (S/T/U). Legacy: atp_fl
    /// </summary>
    [Column("state_payroll_tax_fl")]
    public string? StatePayrollTaxFlag { get; set; }

    /// <summary>
    /// Two digit payroll rate region code. Legacy: area
    /// </summary>
    [Column("pay_region_221")]
    public string? PayRegion221 { get; set; }

    /// <summary>
    /// Text Series note attached to employee
    /// </summary>
    [Column("nfolio_note_225")]
    public string? NfolioNote225 { get; set; }

    /// <summary>
    /// Text Series note textual title. Legacy: folio_225_
    /// </summary>
    [Column("note_225_t")]
    public string? Note225T { get; set; }

    /// <summary>
    /// Normal payroll pay period description
    /// </summary>
    [Column("normal_pay_period_503")]
    public string? NormalPayPeriod503 { get; set; }

    /// <summary>
    /// Normal payroll hours per pay period
    /// </summary>
    [Column("normal_hrs_period")]
    public decimal? NormalHoursPeriod { get; set; }

    /// <summary>
    /// Payroll start date
    /// </summary>
    [Column("payroll_start")]
    public DateTime? PayrollStart { get; set; }

    /// <summary>
    /// Paid to date. Legacy: ptd
    /// </summary>
    [Column("paid_to_date")]
    public DateTime? PaidToDate { get; set; }

    /// <summary>
    /// Last pay run identifier
    /// </summary>
    [Column("last_payrun")]
    public decimal? LastPayRun { get; set; }

    /// <summary>
    /// Last payg summary year yyyy
    /// </summary>
    [Column("last_payg_summary_year")]
    public string? LastPaygSummaryYear { get; set; }

    /// <summary>
    /// Last payroll project identifier (Legacy: pay_proj)
    /// </summary>
    [Column("last_payroll_proj")]
    public string? LastPayrollProject { get; set; }

    /// <summary>
    /// Leave RDO Hours (6,1)
    /// </summary>
    [Column("leave_rdo_hrs")]
    public decimal? LeaveRdoHours { get; set; }

    /// <summary>
    /// Leave Average Hours (6,1)
    /// </summary>
    [Column("leave_average_hrs")]
    public decimal? LeaveAverageHours { get; set; }

    /// <summary>
    /// Timesheet method (kept as Char)
    /// </summary>
    [Column("timesheet_method_533")]
    public string? TimesheetMethod533 { get; set; }

    /// <summary>
    /// Timesheet approver (kept as Char)
    /// </summary>
    [Column("timesheet_approver_535")]
    public string? TimesheetApprover535 { get; set; }

    /// <summary>
    /// Timesheet approver RPC (6 chars)
    /// </summary>
    [Column("timesheet_approver_rpc")]
    public string? TimesheetApproverRpc { get; set; }

    /// <summary>
    /// Average pay hour last pay (20,2)
    /// </summary>
    [Column("ave_pay_hr_last_pay")]
    public decimal? AveragePayHourLastPay { get; set; }

    /// <summary>
    /// Average cost hour last pay (20,2)
    /// </summary>
    [Column("ave_cost_hr_last_pay")]
    public decimal? AverageCostHourLastPay { get; set; }

    /// <summary>
    /// Average pay hour last year (20,2)
    /// </summary>
    [Column("ave_pay_hr_last_yr")]
    public decimal? AveragePayHourLastYear { get; set; }

    /// <summary>
    /// Average cost hour last year (20,2)
    /// </summary>
    [Column("ave_cost_hr_last_yr")]
    public decimal? AverageCostHourLastYear { get; set; }

    /// <summary>
    /// Average pay hour year to date (20,2)
    /// </summary>
    [Column("ave_pay_hr_ytd")]
    public decimal? AveragePayHourYtd { get; set; }

    /// <summary>
    /// Average cost hour year to date (20,2)
    /// </summary>
    [Column("ave_cost_hr_ytd")]
    public decimal? AverageCostHourYtd { get; set; }

    /// <summary>
    /// Personal Leave Hours (15,4)
    /// </summary>
    [Column("leave_personal_hrs")]
    public decimal? LeavePersonalHours { get; set; }

    /// <summary>
    /// Annual Leave Hours (15,4)
    /// </summary>
    [Column("leave_annual_hrs")]
    public decimal? LeaveAnnualHours { get; set; }

    /// <summary>
    /// Leave 500 Hours (15,4)
    /// </summary>
    [Column("leave_500_hrs")]
    public decimal? Leave500Hours { get; set; }

    /// <summary>
    /// Leave 600 Hours (15,4)
    /// </summary>
    [Column("leave_600_hrs")]
    public decimal? Leave600Hours { get; set; }

    /// <summary>
    /// Leave 800 Hours (15,4)
    /// </summary>
    [Column("leave_800_hrs")]
    public decimal? Leave800Hours { get; set; }

    /// <summary>
    /// Leave Long Service Hours (15,4)
    /// </summary>
    [Column("leave_long_service_hrs")]
    public decimal? LeaveLongServiceHours { get; set; }

    /// <summary>
    /// Leave Unpaid Hours (15,4)
    /// </summary>
    [Column("leave_unpaid_hrs")]
    public decimal? LeaveUnpaidHours { get; set; }

    /// <summary>
    /// Cash pay amount (20,2)
    /// </summary>
    [Column("cash")]
    public decimal? Cash { get; set; }

    /// <summary>
    /// Cheque pay amount (20,2)
    /// </summary>
    [Column("cheque")]
    public decimal? Cheque { get; set; }

    /// <summary>
    /// Direct deposit pay amount (20,2)
    /// </summary>
    [Column("direct_deposit")]
    public decimal? DirectDeposit { get; set; }

    /// <summary>
    /// Pay remainder (1)
    /// </summary>
    [Column("pay_remainder_514")]
    public string? PayRemainder514 { get; set; }

    /// <summary>
    /// Timesheet entered by RPC code (6)
    /// </summary>
    [Column("timesheet_enterer_rpc")]
    public string? TimesheetEntererRpc { get; set; }

    /// <summary>
    /// Text Series note (9)
    /// </summary>
    [Column("nfolio_note_230")]
    public string? NfolioNote230 { get; set; }

    /// <summary>
    /// Text Series note textual title (40)
    /// </summary>
    [Column("note_230_t")]
    public string? Note230T { get; set; }

    /// <summary>
    /// Tax title
    /// </summary>
    [Column("tax_title")]
    public string? TaxTitle { get; set; }

    /// <summary>
    /// Previous family name (previous name when a female changes her family name)
    /// </summary>
    [Column("prev_family_name")]
    public string? PreviousFamilyName { get; set; }

    /// <summary>
    /// Employment basis
    /// </summary>
    [Column("emp_basis_506")]
    public string? EmploymentBasis506 { get; set; }

    /// <summary>
    /// Tax File TFN TFNOTE TFNCODE
    /// </summary>
    [Column("tax_file")]
    public string? TaxFile { get; set; }

    /// <summary>
    /// Tax pay sequence
    /// </summary>
    [Column("tax_payseq")]
    public string? TaxPaySequence { get; set; }

    /// <summary>
    /// Default income stream sequence
    /// </summary>
    [Column("dft_income_stream_seq")]
    public string? DefaultIncomeStreamSequence { get; set; }

    /// <summary>
    /// Cessation
    /// </summary>
    [Column("cessation_518")]
    public string? Cessation518 { get; set; }
    #endregion
    #region Configuration

    /// <summary>
    /// Call this from the context's model configuration. Column names are repeated here on top of
    /// the attributes, so if a name changes, both places must stay the same or the fluent value
    /// wins.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayRpcMasterHistory>(entity =>
        {
            // Composite Primary Key
            entity.HasKey(e => new { e.RpcId, e.StartId });

            // The employee code is capped at six characters here. The timesheet approver and
            // enterer codes share that length, so they can hold the same values.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            // The database type numeric(2,0) holds only whole numbers from -99 to 99, while the
            // property is an int. Saving a counter of 100 or more fails at the database rather
            // than in .NET.
            entity.Property(e => e.StartId)
                .HasColumnName("start_id")
                .HasColumnType("numeric(2,0)")
                .IsRequired();

            // Dates are written with their Kind stamped as UTC and no offset shift, so the calendar
            // day the caller gives is the day stored in a date column. Values read back are stamped
            // as UTC without any shift, so the stored calendar day is what the caller sees.
            entity.Property(e => e.BirthDate)
                .HasColumnName("birth_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );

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

            // Same conversion as the birth date. A Local or Unspecified value is stamped as UTC
            // without shifting, so the calendar day is kept; UTC values pass through unchanged, and
            // null stays null.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );

            // Termination date uses the same UTC round trip. Comparisons against other dates in
            // this entity stay consistent only while every date property keeps this identical
            // converter.
            entity.Property(e => e.TerminationDate)
                .HasColumnName("term_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );

            entity.Property(e => e.Termination519)
                .HasColumnName("term_519")
                .HasMaxLength(1);

            entity.Property(e => e.ResidentFlag)
                .HasColumnName("resident_fl")
                .HasMaxLength(1);

            entity.Property(e => e.CompanyId)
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

            // Two-character region code. Longer values fail on save.
            entity.Property(e => e.PayRegion221)
                .HasColumnName("pay_region_221")
                .HasMaxLength(2);

            entity.Property(e => e.NfolioNote225)
                .HasColumnName("nfolio_note_225")
                .HasMaxLength(9);

            entity.Property(e => e.Note225T)
                .HasColumnName("note_225_t")
                .HasMaxLength(40);

            // Only two characters, so any longer pay period description is rejected by the
            // database.
            entity.Property(e => e.NormalPayPeriod503)
                .HasColumnName("normal_pay_period_503")
                .HasMaxLength(2);

            // numeric(6,1) keeps one decimal place and at most five integer digits, so 37.55 is
            // stored as 37.6 and anything from 100000 upward overflows.
            entity.Property(e => e.NormalHoursPeriod)
                .HasColumnName("normal_hrs_period")
                .HasColumnType("numeric(6,1)");

            // Payroll start follows the same UTC conversion. No offset is applied on write,
            // whatever the Kind of the value.
            entity.Property(e => e.PayrollStart)
                .HasColumnName("payroll_start")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );

            // Paid-to-date uses the same UTC conversion. Reads always come back with Kind Utc and
            // a midnight time, because the column type is date.
            entity.Property(e => e.PaidToDate)
                .HasColumnName("paid_to_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null
                );

            // numeric(6,0) allows at most six whole digits, so fractional values are rounded by
            // the database and values of 1,000,000 or more are rejected.
            entity.Property(e => e.LastPayRun)
                .HasColumnName("last_payrun")
                .HasColumnType("numeric(6,0)");

            // Four characters hold a year as text, for example "2024". It is not validated as a
            // number.
            entity.Property(e => e.LastPaygSummaryYear)
                .HasColumnName("last_payg_summary_year")
                .HasMaxLength(4);

            // Seven characters, one more than the employee and approver codes.
            entity.Property(e => e.LastPayrollProject)
                .HasColumnName("last_payroll_proj")
                .HasMaxLength(7);

            // One decimal place, as with the normal hours. Finer fractions from calculations are
            // rounded on save.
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

            // Averages keep two decimals. A value such as 45.678 is rounded to 45.68 when stored,
            // so reading it back may not equal what was written.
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

            // Leave balances keep four decimals with up to eleven integer digits. This finer scale
            // than the pay amounts means hour fractions such as 7.6 / 3 survive to 2.5333.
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

            // Cash, cheque and direct deposit are stored with two decimals each, so split amounts
            // are rounded separately and their sum can differ from an unrounded total by a cent or
            // so.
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

            // Stored as unbounded text, unlike the other string columns, so no length limit is
            // enforced on this field.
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
    #endregion
}
