/*
 * Maps rows of the payorders table to an Entity Framework Core entity keyed by order number,
 * holding hour totals and single-character flags, and links each order to one Project through its
 * project code. Column names appear both as attributes and in ConfigureModelBuilder. The fluent
 * settings there also add length limits, decimal precision and the relationship, and they only
 * take effect if the method runs while the context builds its model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;


[Table("payorders")]
public class PayOrder
{
    /// <summary>
    /// Primary key, set in ConfigureModelBuilder and limited to 8 characters, the same width as
    /// RechargeOrder.
    /// </summary>
    [Column("ord")]
    public required string OrderNumber { get; set; }           // PK

    [Column("proj")]
    public required string ProjectCode { get; set; }           // FK -> Project.ProjectCode

    /// <summary>
    /// Not filled by a plain query: it loads through Include, or lazily when the context enables
    /// proxies, which can override it because it is virtual.
    /// </summary>
    public virtual Project Project { get; set; } = null!;

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    /// <summary>
    /// numeric(15,1) keeps one decimal place and up to 14 digits before it, so the largest value is
    /// 99999999999999.9; null means no figure.
    /// </summary>
    [Column("committed_hrs")]
    public decimal? CommittedHours { get; set; }

    [Column("approved_hrs")]
    public decimal? ApprovedHours { get; set; }

    [Column("ff_hrs")]
    public decimal? FinalForecastHours { get; set; }

    [Column("charge_out_531")]
    public string? ChargeOut531 { get; set; }

    [Column("comp_fl")]
    public string? ComplementaryFlag { get; set; }

    [Column("recharge_fl")]
    public string? RechargeFlag { get; set; }

    [Column("orig_charge_type")]
    public string? OriginalChargeType { get; set; }

    [Column("rfolio_risk2do")]
    public string? RfolioRisk2Do { get; set; }

    [Column("recharge_ord")]
    public string? RechargeOrder { get; set; }

    [Column("recharge_link")]
    public string? RechargeLink { get; set; }


    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayOrder>(entity =>
        {
            entity.HasKey(e => e.OrderNumber);
           
            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8)
                .IsRequired();

            entity.Property(e => e.ProjectCode)
                .HasColumnName("proj")
                .HasMaxLength(7);

            entity.Property(e => e.AllocationCode)
                .HasColumnName("alloc")
                .HasMaxLength(4);

            entity.Property(e => e.CommittedHours)
                .HasColumnName("committed_hrs")
                .HasColumnType("numeric(15,1)");

            entity.Property(e => e.ApprovedHours)
                .HasColumnName("approved_hrs")
                .HasColumnType("numeric(15,1)");

            entity.Property(e => e.FinalForecastHours)
                .HasColumnName("ff_hrs")
                .HasColumnType("numeric(15,1)");

            entity.Property(e => e.ChargeOut531)
                .HasColumnName("charge_out_531")
                .HasMaxLength(1);

            entity.Property(e => e.ComplementaryFlag)
                .HasColumnName("comp_fl")
                .HasMaxLength(1);

            entity.Property(e => e.RechargeFlag)
                .HasColumnName("recharge_fl")
                .HasMaxLength(1);

            entity.Property(e => e.OriginalChargeType)
                .HasColumnName("orig_charge_type")
                .HasMaxLength(1);

            entity.Property(e => e.RfolioRisk2Do)
                .HasColumnName("rfolio_risk2do")
                .HasMaxLength(9);

            entity.Property(e => e.RechargeOrder)
                .HasColumnName("recharge_ord")
                .HasMaxLength(8);

            entity.Property(e => e.RechargeLink)
                .HasColumnName("recharge_link")
                .HasMaxLength(1);

            // Matches ProjectCode to Project.ProjectCode, which EF requires to be unique as a key.
            // WithMany() has no argument, so Project exposes no collection of orders. NoAction
            // means EF cascades nothing when a referenced project is deleted.
            entity.HasOne(d => d.Project)
                .WithMany()
                .HasForeignKey(d => d.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
