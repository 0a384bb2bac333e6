using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Historic, active and next pay period payruns per rpc contract (MSC_CON_PAYRUN_RPCMM).
/// Records payruns during standard, carry forward and adjustment mid-month pay periods
/// for each contract rpc. One record per payrun per rpc.
/// ffolio_accpay and chqno captured durring pay processing.
/// Multiple payruns for the same rpc and contract are only permitted in the event of an adjustment.
/// </summary>
[Table("payrunrpcmm")]
public class PayRunRpcMidMonth
{
    /// <summary>
    /// Code for this payrun.
    /// </summary>
    [Column("payrun")]
    public required int Payrun { get; set; }

    /// <summary>
    /// External rpc identifier - matches external rpc id. During conversion use this identifier to sort in id order.
    /// </summary>
    [Column("rpc")]
    public required string RpcId { get; set; }

    /// <summary>
    /// Enumerated field describing whether or not the paydefinition/rpc was executed.
    /// </summary>
    [Column("status_501")]
    public string? Status501 { get; set; }

    /// <summary>
    /// If this payrun reverses another payrun, the reference number of the payrun that is being reversed.
    /// </summary>
    [Column("reversed_payrun")]
    public int? ReversedPayrun { get; set; }

    /// <summary>
    /// Used to determine if a payment takes place on this rpc during this payrun, and the date of that payment
    /// </summary>
    [Column("remit_date")]
    public DateTime? RemitDate { get; set; }

    /// <summary>
    /// The Folio number allocated to a RPC for all of the payments that (might) be made for it during this payrun.
    /// </summary>
    [Column("ffolio_accpay")]
    public string? FfolioAccpay { get; set; }

    /// <summary>
    /// The cheque number allocated to a RPC for all of the payments that (might) be made for it during this payrun.
    /// </summary>
    [Column("chqno")]
    public string? Chqno { get; set; }

    /// <summary>
    /// The amount of the full value invoice
    /// </summary>
    [Column("invamt_standard")]
    public decimal InvamtStandard { get; set; }

    /// <summary>
    /// The amount of the carry forward element of the invoice
    /// </summary>
    [Column("invamt_carry_fwd")]
    public decimal InvamtCarryFwd { get; set; }

    /// <summary>
    /// The amount of the adjustment element of the invoice
    /// </summary>
    [Column("invamt_adj")]
    public decimal InvamtAdj { get; set; }

    /// <summary>
    /// Registers the table mapping with the model builder. The fluent settings here override the
    /// data annotations on the properties, so column names, lengths and numeric types must be kept
    /// in step with the attributes above.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayRunRpcMidMonth>(entity =>
        {
            entity.ToTable("payrunrpcmm");

            // Composite key of rpc then payrun: a second row for the same rpc and payrun is
            // rejected, so adjustment payruns need their own payrun code.
            entity.HasKey(e => new { e.RpcId, e.Payrun });

            // Stored as numeric(6,0) while the property is an int, so values above 999999 or below
            // -999999 fail on save rather than being truncated.
            entity.Property(e => e.Payrun)
                .HasColumnName("payrun")
                .HasColumnType("numeric(6,0)");

            // Six characters at most; longer rpc identifiers fail on save.
            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            entity.Property(e => e.Status501)
                .HasColumnName("status_501")
                .HasMaxLength(1);

            // Same precision as Payrun so a reversed payrun reference can hold any payrun code.
            entity.Property(e => e.ReversedPayrun)
                .HasColumnName("reversed_payrun")
                .HasColumnType("numeric(6,0)");

            // The date column keeps no time or offset. Local and unspecified values are marked UTC
            // without any shift before saving, so the stored day is kept; values read back are
            // marked UTC without any shift.
            entity.Property(e => e.RemitDate)
                .HasColumnName("remit_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.FfolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);

            entity.Property(e => e.Chqno)
                .HasColumnName("chqno")
                .HasMaxLength(8);

            // Two decimal places: a value like 10.005 is rounded by the database, and up to 18
            // digits may sit before the point.
            entity.Property(e => e.InvamtStandard)
                .HasColumnName("invamt_standard")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.InvamtCarryFwd)
                .HasColumnName("invamt_carry_fwd")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.InvamtAdj)
                .HasColumnName("invamt_adj")
                .HasColumnType("numeric(20,2)");
        });
    }
}
