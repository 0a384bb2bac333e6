/*
 * Maps the gstarsum table, one row of money totals per company, calendar year, month and Vat321
 * code. Each row has eight amounts and a matching set of eight pfy_ amounts. ConfigureModelBuilder
 * sets the composite key, the text lengths and a fixed numeric(20,2) type for every amount. It
 * also links each row to a Company through CompanyId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("gstarsum")]
public class GstArSummary
{
    [Column("company")] public required string CompanyId { get; set; }
    /// <summary>
    /// Nullable because it is filled only when the relation is loaded; CompanyId alone is stored in
    /// the row.
    /// </summary>
    public virtual Company? Company { get; set; }
    [Column("cal_year")] public required string CalendarYear { get; set; }
    [Column("month")] public required string Month { get; set; }
    [Column("vat_321")] public required string Vat321 { get; set; }
    [Column("invamt")] public decimal InvAmt { get; set; }
    [Column("deposit")] public decimal Deposit { get; set; }
    [Column("invvat")] public decimal InvVat { get; set; }
    [Column("wthtax")] public decimal WthTax { get; set; }
    [Column("retention")] public decimal Retention { get; set; }
    [Column("oncosts")] public decimal OnCosts { get; set; }
    [Column("recamt")] public decimal RecAmt { get; set; }
    [Column("recvat")] public decimal RecVat { get; set; }

    /// <summary>
    /// These eight columns pair one for one with the eight amounts above, using the same names with
    /// a Pfy prefix.
    /// </summary>
    [Column("pfy_invamt")] public decimal PfyInvAmt { get; set; }
    [Column("pfy_deposit")] public decimal PfyDeposit { get; set; }
    [Column("pfy_invvat")] public decimal PfyInvVat { get; set; }
    [Column("pfy_wthtax")] public decimal PfyWthTax { get; set; }
    [Column("pfy_retention")] public decimal PfyRetention { get; set; }
    [Column("pfy_oncosts")] public decimal PfyOnCosts { get; set; }
    [Column("pfy_recamt")] public decimal PfyRecAmt { get; set; }
    [Column("pfy_recvat")] public decimal PfyRecVat { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GstArSummary>(entity =>
        {
            entity.ToTable("gstarsum");

            // The four key parts are text, so "03" and "3" are different months. Both could be
            // stored as separate rows unless callers always use two-digit months.
            entity.HasKey(e => new { e.CompanyId, e.CalendarYear, e.Month, e.Vat321 });

            // A company code holds one character. This length must match Company.CompanyId, which
            // the foreign key below points at.
            entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
            entity.Property(e => e.CalendarYear).HasColumnName("cal_year").HasMaxLength(4);
            entity.Property(e => e.Month).HasColumnName("month").HasMaxLength(2);
            entity.Property(e => e.Vat321).HasColumnName("vat_321").HasMaxLength(3);
            // numeric(20,2) keeps 18 digits before the decimal point and 2 after. A value such as
            // 10.555 cannot be stored with its third decimal.
            entity.Property(e => e.InvAmt).HasColumnName("invamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Deposit).HasColumnName("deposit").HasColumnType("numeric(20,2)");
            entity.Property(e => e.InvVat).HasColumnName("invvat").HasColumnType("numeric(20,2)");
            entity.Property(e => e.WthTax).HasColumnName("wthtax").HasColumnType("numeric(20,2)");
            entity.Property(e => e.Retention).HasColumnName("retention").HasColumnType("numeric(20,2)");
            entity.Property(e => e.OnCosts).HasColumnName("oncosts").HasColumnType("numeric(20,2)");
            entity.Property(e => e.RecAmt).HasColumnName("recamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.RecVat).HasColumnName("recvat").HasColumnType("numeric(20,2)");

            entity.Property(e => e.PfyInvAmt).HasColumnName("pfy_invamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyDeposit).HasColumnName("pfy_deposit").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyInvVat).HasColumnName("pfy_invvat").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyWthTax).HasColumnName("pfy_wthtax").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyRetention).HasColumnName("pfy_retention").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyOnCosts).HasColumnName("pfy_oncosts").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyRecAmt).HasColumnName("pfy_recamt").HasColumnType("numeric(20,2)");
            entity.Property(e => e.PfyRecVat).HasColumnName("pfy_recvat").HasColumnType("numeric(20,2)");

            // WithMany() names no collection, so Company has no list of summaries. The foreign key
            // targets Company.CompanyId, not whatever key Company declares. NoAction means
            // deleting a company does not remove its summaries, and the database constraint
            // refuses the delete while rows still point at it.
            entity.HasOne(e => e.Company)
                .WithMany()
                .HasForeignKey(e => e.CompanyId)
                .HasPrincipalKey(c => c.CompanyId)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
