using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Pay Sequence for specific Rpc's (MSC_CON_PAYSEQRPC).
/// </summary>
[Table("payseqrpc")]
public class PaySeqRpc
{
    /// <summary>
    /// External rpc identifier
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// Start identifier distinguishing entries for a single paysequence in a single rpc
    /// </summary>
    [Column("start_id")]
    public required int StartId { get; set; }

    /// <summary>
    /// Code for the type of wage or salary rule to be calculated for the employee.
    /// </summary>
    [Column("payseq")]
    public required string PaySequence { get; set; }

    /// <summary>
    /// The factor value to be used in the calculation of the pay. This could be a percent (i.e. 30 would=30%) or an amount.
    /// </summary>
    [Column("base_factor_adj")]
    public decimal? BaseFactorAdjustment { get; set; }

    /// <summary>
    /// A base value adjustment
    /// </summary>
    [Column("base_value_adj")]
    public decimal? BaseValueAdjustment { get; set; }

    /// <summary>
    /// The calculated value for the year to date
    /// </summary>
    [Column("ytd_value")]
    public decimal? YtdValue { get; set; }

    /// <summary>
    /// The cumulative calculated value since commencement
    /// </summary>
    [Column("cummulative_value")]
    public decimal? CummulativeValue { get; set; }

    /// <summary>
    /// The calculated quantity for the year to date
    /// </summary>
    [Column("ytd_quantity")]
    public decimal? YtdQuantity { get; set; }

    /// <summary>
    /// The cumulative calculated quantity since commencement
    /// </summary>
    [Column("cummulative_quantity")]
    public decimal? CummulativeQuantity { get; set; }

    /// <summary>
    /// Controls whether the print section should be activated on GENTRAN for this rule. Y-Yes N-No
    /// </summary>
    [Column("print_fl")]
    public string? PrintFlag { get; set; }

    /// <summary>
    /// Flag to denote if a rule pulls through timesheet information from MSC_CON_TIMESHEET.
    /// </summary>
    [Column("timesheet_537")]
    public string? Timesheet537 { get; set; }

    /// <summary>
    /// Flag to denote whether the rule will be calculated or not.
    /// </summary>
    [Column("active_fl")]
    public string? ActiveFlag { get; set; }

    // LEAVE ANALYSIS (if required)

    /// <summary>
    /// Date on/including which the leave balance will commence.
    /// </summary>
    [Column("l_balance_from_date")]
    public DateTime? LeaveBalanceFromDate { get; set; }

    /// <summary>
    /// The leave balance held on the leave balance from date.
    /// </summary>
    [Column("l_opening_balance")]
    public decimal? LeaveOpeningBalance { get; set; }

    /// <summary>
    /// Adjustments effected since the last time leave was taken.
    /// </summary>
    [Column("l_adjustment")]
    public decimal? LeaveAdjustment { get; set; }

    /// <summary>
    /// Accrual of leave that does not factor in instances of under attendance in the accrual calculation.
    /// </summary>
    [Column("l_non_attendance")]
    public decimal? LeaveNonAttendance { get; set; }

    /// <summary>
    /// Entitlement to leave.
    /// </summary>
    [Column("l_entitlement")]
    public decimal? LeaveEntitlement { get; set; }

    /// <summary>
    /// Current leave taken.
    /// </summary>
    [Column("l_taken")]
    public decimal? LeaveTaken { get; set; }

    /// <summary>
    /// Pay sequence used for the leave recovery provision.
    /// </summary>
    [Column("l_recover_prov_payseq")]
    public string? LeaveRecoveryProvPaySequence { get; set; }

    // SUPERANNUATION (if required)

    /// <summary>
    /// Superannuation Membership only used if MSC_CON_RPC.s_calc = 'J'. Otherwise null.
    /// </summary>
    [Column("s_membership")]
    public string? SuperMembership { get; set; }

    /// <summary>
    /// Superannuation Organisation only used if MSC_CON_RPC.s_calc = 'J'. Otherwise null.
    /// </summary>
    [Column("s_org")]
    public string? SuperOrganisation { get; set; }

    /// <summary>
    /// Superannuation Element only used if MSC_CON_RPC.s_calc = 'J'. Otherwise null.
    /// </summary>
    [Column("s_element_525")]
    public string? SuperElement525 { get; set; }

    // DURATION PAY PROCESSING

    /// <summary>
    /// Flag to denote whether each instance of the Base values will be individually calculated.
    /// </summary>
    [Column("duration_value_fl")]
    public string? DurationValueFlag { get; set; }

    /// <summary>
    /// The minimum value applicable to the duration element of a Pay.
    /// </summary>
    [Column("d_min")]
    public decimal? DurationMin { get; set; }

    /// <summary>
    /// The maximum value applicable to the duration element of a Pay.
    /// </summary>
    [Column("d_max")]
    public decimal? DurationMax { get; set; }

    /// <summary>
    /// Code relating to the period that the duration element of a Pay should be calculated over.
    /// </summary>
    [Column("d_code_539")]
    public string? DurationCode539 { get; set; }

    /// <summary>
    /// Flag to warn if the difference between the date searched and the date found is greater than X years.
    /// </summary>
    [Column("d_message_fl")]
    public string? DurationMessageFlag { get; set; }

    /// <summary>
    /// Start date of the duration calculation.
    /// </summary>
    [Column("d_start_date")]
    public DateTime? DurationStartDate { get; set; }

    // SUPERANNUATION (if required)

    /// <summary>
    /// Superannuation ProductId used in SGuaranteed logic. Maps to PRF_EEM_PRODUCT.CW_FUND_PRODUCTID.
    /// </summary>
    [Column("s_product_id")]
    public string? SuperProductId { get; set; }

    /// <summary>
    /// Superannuation Element used in SGuaranteed logic - designates the salary element to be used in the calculation.
    /// </summary>
    [Column("s_element_520")]
    public string? SuperElement520 { get; set; }

    /// <summary>
    /// Registers the per-rpc pay sequence mapping. Fluent settings here take precedence over the
    /// property attributes, so both must be changed together.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PaySeqRpc>(entity =>
        {
            entity.ToTable("payseqrpc");

            // Key order is rpc, payseq, start id: one rpc can hold several entries for the same
            // payseq, told apart only by start id.
            entity.HasKey(e => new { e.RpcId, e.PaySequence, e.StartId });

            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            // numeric(2,0) allows start ids from -99 to 99; a larger int fails on save.
            entity.Property(e => e.StartId)
                .HasColumnName("start_id")
                .HasColumnType("numeric(2,0)");

            // Four characters, matching the payseq length in the cross reference table and the
            // leave recovery payseq below.
            entity.Property(e => e.PaySequence)
                .HasColumnName("payseq")
                .HasMaxLength(4);

            // Three decimal places so percentages such as 12.345 keep full precision; at most
            // seven digits before the point.
            entity.Property(e => e.BaseFactorAdjustment)
                .HasColumnName("base_factor_adj")
                .HasColumnType("numeric(10,3)");

            entity.Property(e => e.BaseValueAdjustment)
                .HasColumnName("base_value_adj")
                .HasColumnType("numeric(10,3)");

            // Values hold two decimal places with up to 18 integer digits, while the quantities
            // below allow only eight integer digits.
            entity.Property(e => e.YtdValue)
                .HasColumnName("ytd_value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.CummulativeValue)
                .HasColumnName("cummulative_value")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.YtdQuantity)
                .HasColumnName("ytd_quantity")
                .HasColumnType("numeric(10,2)");

            entity.Property(e => e.CummulativeQuantity)
                .HasColumnName("cummulative_quantity")
                .HasColumnType("numeric(10,2)");

            entity.Property(e => e.PrintFlag)
                .HasColumnName("print_fl")
                .HasMaxLength(1);

            entity.Property(e => e.Timesheet537)
                .HasColumnName("timesheet_537")
                .HasMaxLength(1);

            entity.Property(e => e.ActiveFlag)
                .HasColumnName("active_fl")
                .HasMaxLength(1);

            // LEAVE
            entity.Property(e => e.LeaveBalanceFromDate)
                .HasColumnName("l_balance_from_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            // Leave figures keep one decimal place, so 2.25 days is rounded by the database.
            entity.Property(e => e.LeaveOpeningBalance)
                .HasColumnName("l_opening_balance")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.LeaveAdjustment)
                .HasColumnName("l_adjustment")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.LeaveNonAttendance)
                .HasColumnName("l_non_attendance")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.LeaveEntitlement)
                .HasColumnName("l_entitlement")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.LeaveTaken)
                .HasColumnName("l_taken")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.LeaveRecoveryProvPaySequence)
                .HasColumnName("l_recover_prov_payseq")
                .HasMaxLength(4);

            // SUPERANNUATION
            entity.Property(e => e.SuperMembership)
                .HasColumnName("s_membership")
                .HasMaxLength(18);

            entity.Property(e => e.SuperOrganisation)
                .HasColumnName("s_org")
                .HasMaxLength(6);

            entity.Property(e => e.SuperElement525)
                .HasColumnName("s_element_525")
                .HasMaxLength(2);

            entity.Property(e => e.SuperProductId)
                .HasColumnName("s_product_id")
                .HasMaxLength(18);

            entity.Property(e => e.SuperElement520)
                .HasColumnName("s_element_520")
                .HasMaxLength(6);

            // DURATION
            entity.Property(e => e.DurationValueFlag)
                .HasColumnName("duration_value_fl")
                .HasMaxLength(1);

            // Minimum and maximum are independent columns; nothing here checks that the minimum
            // does not exceed the maximum.
            entity.Property(e => e.DurationMin)
                .HasColumnName("d_min")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.DurationMax)
                .HasColumnName("d_max")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.DurationCode539)
                .HasColumnName("d_code_539")
                .HasMaxLength(1);

            entity.Property(e => e.DurationMessageFlag)
                .HasColumnName("d_message_fl")
                .HasMaxLength(1);

            // Same UTC handling as the other date columns: tagged UTC on write without shifting the
            // calendar date when not already UTC, and tagged UTC on read.
            entity.Property(e => e.DurationStartDate)
                .HasColumnName("d_start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}
