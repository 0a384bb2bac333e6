using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row in the cfalloc table with one project's cash-flow figures for one allocation and period. The
/// key is project, cash-flow sequence, allocation code and period end date.
/// </summary>
[Table("cfalloc")]
public class CashFlowAllocation
{
    /// <summary>
    /// proj: character(7) NOT NULL
    /// </summary>
    [Column("proj")]
    public required string ProjectCode { get; set; }

    /// <summary>
    /// cfseq: character(6) NOT NULL
    /// </summary>
    [Column("cfseq")]
    public required string CashFlowSequence { get; set; }

    /// <summary>
    /// alloc: character(4) NOT NULL
    /// </summary>
    [Column("alloc")]
    public required string AllocationCode { get; set; }

    /// <summary>
    /// end_date: date NOT NULL
    /// </summary>
    [Column("end_date")]
    public required DateTime EndDate { get; set; }

    /// <summary>
    /// ar_received: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ar_received")]
    public decimal AccountsReceivableReceived { get; set; }

    /// <summary>
    /// ar_due: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ar_due")]
    public decimal AccountsReceivableDue { get; set; }

    /// <summary>
    /// ar_calc: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ar_calc")]
    public decimal AccountsReceivableCalculated { get; set; }

    /// <summary>
    /// ar_adjusted: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ar_adjusted")]
    public decimal AccountsReceivableAdjusted { get; set; }

    /// <summary>
    /// ap_paid: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ap_paid")]
    public decimal AccountsPayablePaid { get; set; }

    /// <summary>
    /// ap_notpaid: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ap_notpaid")]
    public decimal AccountsPayableNotPaid { get; set; }

    /// <summary>
    /// ap_calc: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ap_calc")]
    public decimal AccountsPayableCalculated { get; set; }

    /// <summary>
    /// ap_adjusted: numeric(20,3) NOT NULL
    /// </summary>
    [Column("ap_adjusted")]
    public decimal AccountsPayableAdjusted { get; set; }

    /// <summary>
    /// cont: numeric(20,3) NOT NULL
    /// </summary>
    [Column("cont")]
    public decimal ContractAmount { get; set; }

    /// <summary>
    /// net_prd: numeric(20,3) NOT NULL
    /// </summary>
    [Column("net_prd")]
    public decimal NetPeriod { get; set; }

    /// <summary>
    /// net_cum: numeric(20,3) NOT NULL
    /// </summary>
    [Column("net_cum")]
    public decimal NetCumulative { get; set; }

    /// <summary>
    /// oh_gst_adj: numeric(20,3) NOT NULL
    /// </summary>
    [Column("oh_gst_adj")]
    public decimal OverheadGstAdjustment { get; set; }

    /// <summary>
    /// del_fl: character(1) NULL
    /// </summary>
    [Column("del_fl")]
    public string? DeleteFlag { get; set; }

    /// <summary>
    /// type_rec: character(1) NULL
    /// </summary>
    [Column("type_rec")]
    public string? RecordType { get; set; }

    /// <summary>
    /// forecast_fl: character(1) NULL
    /// </summary>
    [Column("forecast_fl")]
    public string? ForecastFlag { get; set; }

    /// <summary>
    /// ext_fl: character(1) NULL
    /// </summary>
    [Column("ext_fl")]
    public string? ExtensionFlag { get; set; }

    /// <summary>
    /// cont_adjustment: numeric(20,3) NOT NULL
    /// </summary>
    [Column("cont_adjustment")]
    public decimal ContractAdjustment { get; set; }

    /// <summary>
    /// Registers the cfalloc mapping. It must run during the context's model building together with
    /// the other entities' configuration.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CashFlowAllocation>(entity =>
        {
            entity.ToTable("cfalloc");

            // Composite key. The end date is part of it, so each period of the same project,
            // sequence and allocation is a separate row. Changing the end date creates a new row
            // rather than moving the old one.
            entity.HasKey(e => new
            {
                e.ProjectCode,
                e.CashFlowSequence,
                e.AllocationCode,
                e.EndDate
            });

            entity.Property(e => e.ProjectCode)
                  .HasColumnName("proj")
                  .HasMaxLength(7);

            entity.Property(e => e.CashFlowSequence)
                  .HasColumnName("cfseq")
                  .HasMaxLength(6);

            entity.Property(e => e.AllocationCode)
                  .HasColumnName("alloc")
                  .HasMaxLength(4);

            // Key date column stored as date. On write, non-UTC values are only labelled UTC
            // without shifting, so the calendar date and the key stay as given. On read, values
            // are only labelled UTC.
            entity.Property(e => e.EndDate)
                  .HasColumnName("end_date")
                  .HasColumnType("date")
                  .HasConversion<DateTime>(
                      v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                      v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            // All amounts in this table are numeric(20,3), one decimal place more than the cheque
            // table. For example, 1.2345 is kept as 1.235, so mixing these values with two-place
            // amounts needs explicit rounding.
            entity.Property(e => e.AccountsReceivableReceived)
                  .HasColumnName("ar_received")
                  .HasColumnType("numeric(20,3)");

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

            entity.Property(e => e.NetPeriod)
                  .HasColumnName("net_prd")
                  .HasColumnType("numeric(20,3)");

            entity.Property(e => e.NetCumulative)
                  .HasColumnName("net_cum")
                  .HasColumnType("numeric(20,3)");

            entity.Property(e => e.OverheadGstAdjustment)
                  .HasColumnName("oh_gst_adj")
                  .HasColumnType("numeric(20,3)");

            // The flag columns are limited to one character each and are nullable. Null and a
            // blank-padded single space are distinct values in PostgreSQL.
            entity.Property(e => e.DeleteFlag)
                  .HasColumnName("del_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.RecordType)
                  .HasColumnName("type_rec")
                  .HasMaxLength(1);

            entity.Property(e => e.ForecastFlag)
                  .HasColumnName("forecast_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.ExtensionFlag)
                  .HasColumnName("ext_fl")
                  .HasMaxLength(1);

            entity.Property(e => e.ContractAdjustment)
                  .HasColumnName("cont_adjustment")
                  .HasColumnType("numeric(20,3)");
        });
    }
}
