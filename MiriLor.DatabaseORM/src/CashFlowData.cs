using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Represents cash flow data for project financial forecasting.
/// Maps to the CFDATA table.
/// </summary>
[Table("cfdata")]
public class CashFlowData
{
    /// <summary>
    /// Gets or sets the project code.
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// Gets or sets the cash flow sequence identifier.
    /// </summary>
    [Column("cfseq")]
    public required string CashFlowSequence { get; set; }

    /// <summary>
    /// Gets or sets the end date of the calculation period.
    /// Database column: 'end_date'.
    /// </summary>
    [Column("end_date")]
    public required DateTime EndDate { get; set; }

    /// <summary>
    /// Gets or sets the delete flag.
    /// </summary>
    [Column("del_fl")]
    public string DeleteFlag { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the record type.
    /// </summary>
    [Column("type_rec")]
    public string RecordType { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the forecast flag.
    /// </summary>
    [Column("forecast_fl")]
    public string ForecastFlag { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the extension flag.
    /// </summary>
    [Column("ext_fl")]
    public string ExtensionFlag { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the accounts receivable received amount.
    /// </summary>
    [Column("ar_received")]
    public decimal AccountsReceivableReceived { get; set; }

    /// <summary>
    /// Gets or sets the accounts receivable due amount.
    /// </summary>
    [Column("ar_due")]
    public decimal AccountsReceivableDue { get; set; }

    /// <summary>
    /// Gets or sets the accounts receivable calculated amount.
    /// </summary>
    [Column("ar_calc")]
    public decimal AccountsReceivableCalculated { get; set; }

    /// <summary>
    /// Gets or sets the accounts receivable adjusted amount.
    /// </summary>
    [Column("ar_adjusted")]
    public decimal AccountsReceivableAdjusted { get; set; }

    /// <summary>
    /// Gets or sets the accounts payable paid amount.
    /// </summary>
    [Column("ap_paid")]
    public decimal AccountsPayablePaid { get; set; }

    /// <summary>
    /// Gets or sets the accounts payable not paid amount.
    /// </summary>
    [Column("ap_notpaid")]
    public decimal AccountsPayableNotPaid { get; set; }

    /// <summary>
    /// Gets or sets the accounts payable calculated amount.
    /// </summary>
    [Column("ap_calc")]
    public decimal AccountsPayableCalculated { get; set; }

    /// <summary>
    /// Gets or sets the accounts payable adjusted amount.
    /// </summary>
    [Column("ap_adjusted")]
    public decimal AccountsPayableAdjusted { get; set; }

    /// <summary>
    /// Gets or sets the contract amount.
    /// </summary>
    [Column("cont")]
    public decimal ContractAmount { get; set; }

    /// <summary>
    /// Gets or sets the net amount for the period.
    /// </summary>
    [Column("net_prd")]
    public decimal NetPeriod { get; set; }

    /// <summary>
    /// Gets or sets the cumulative net amount.
    /// </summary>
    [Column("net_cum")]
    public decimal NetCumulative { get; set; }

    /// <summary>
    /// Gets or sets the overhead GST adjustment.
    /// </summary>
    [Column("oh_gst_adj")]
    public decimal OverheadGstAdjustment { get; set; }

    /// <summary>
    /// Configures the Entity Framework Core model for the CFDATA table.
    /// </summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Each row is one period of one cash-flow sequence of one project, identified by project,
        // sequence and period end date together.
        modelBuilder.Entity<CashFlowData>(entity =>
        {
            // Table mapping
            entity.ToTable("cfdata");

            // Composite primary key
            entity.HasKey(e => new { e.ProjectCode, e.CashFlowSequence, e.EndDate });

            // Text columns
            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            // Sequence is part of the key, so several sequences of the same project can each hold
            // a period ending on the same date without conflict.
            entity.Property(e => e.CashFlowSequence)
                .HasColumnName("cfseq")
                .HasMaxLength(6);

            // Date
            entity.Property(e => e.EndDate)
                .HasColumnName("end_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            // Numeric columns with proper types
            entity.Property(e => e.AccountsReceivableReceived)
                .HasColumnName("ar_received")
                .HasColumnType("numeric(20,3)");

            // All amount columns use numeric(20,3), which allows 17 integer digits and 3 decimals.
            // PostgreSQL rounds extra precision from the C# decimal, so 12.3456 is stored as
            // 12.346. Values beyond 17 integer digits fail the write.
            entity.Property(e => e.AccountsReceivableDue)
                .HasColumnName("ar_due")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsReceivableCalculated)
                .HasColumnName("ar_calc")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsReceivableAdjusted)
                .HasColumnName("ar_adjusted")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsPayablePaid)
                .HasColumnName("ap_paid")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsPayableNotPaid)
                .HasColumnName("ap_notpaid")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsPayableCalculated)
                .HasColumnName("ap_calc")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.AccountsPayableAdjusted)
                .HasColumnName("ap_adjusted")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.ContractAmount)
                .HasColumnName("cont")
                .HasColumnType("numeric(20,3)");

            // NetPeriod and NetCumulative are stored as given. This mapping does not derive the
            // cumulative figure from the period figures or check that the two agree.
            entity.Property(e => e.NetPeriod)
                .HasColumnName("net_prd")
                .HasColumnType("numeric(20,3)");

            entity.Property(e => e.NetCumulative)
                .HasColumnName("net_cum")
                .HasColumnType("numeric(20,3)");

            // The overhead GST adjustment follows the same numeric(20,3) rounding and range as the
            // other amounts.
            entity.Property(e => e.OverheadGstAdjustment)
                .HasColumnName("oh_gst_adj")
                .HasColumnType("numeric(20,3)");

            // Fixed-width string columns
            entity.Property(e => e.DeleteFlag)
                .HasColumnName("del_fl")
                .HasMaxLength(1);

            // The flag and type columns default to an empty string on the entity, so they are
            // never null when written. They hold at most one character, and a longer value fails
            // the write.
            entity.Property(e => e.RecordType)
                .HasColumnName("type_rec")
                .HasMaxLength(1);

            // The column does not restrict which single character is used as the forecast flag, so
            // any meaning of its values is kept outside this mapping.
            entity.Property(e => e.ForecastFlag)
                .HasColumnName("forecast_fl")
                .HasMaxLength(1);

            // The extension flag has the same one-character limit and empty default as the other
            // flags.
            entity.Property(e => e.ExtensionFlag)
                .HasColumnName("ext_fl")
                .HasMaxLength(1);
        });
    }
}
