/*
 * Maps a row of the selpayments table, a payment record identified by pay date, company, org and
 * ffolio_accpay, with optional flags, a cheque number, a failure message and a project code.
 * ConfigureModelBuilder sets the composite key, the column lengths, a unique index and a
 * conversion that marks pay dates as UTC.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("selpayments")]
    public class Selpayment
    {
        [Column("pay_date")] public DateTime PayDate { get; set; }
        /// <summary>
        /// The empty-string defaults keep these key strings non-null in memory, so an unset one is
        /// written as an empty value and does not fail the required check.
        /// </summary>
        [Column("company")] public string Company { get; set; } = string.Empty;
        [Column("org")] public string Org { get; set; } = string.Empty;
        [Column("ffolio_accpay")] public string FfolioAccpay { get; set; } = string.Empty;
        [Column("chq_fl")] public string? ChqFl { get; set; }
        [Column("paid_fl")] public string? PaidFl { get; set; }
        [Column("paid_method")] public string? PaidMethod { get; set; }
        [Column("chqno")] public string? Chqno { get; set; }
        [Column("failed_message")] public string? FailedMessage { get; set; }
        [Column("reimb_pay_method")] public string? ReimbPayMethod { get; set; }
        [Column("proj")] public string? Proj { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Selpayment>(entity =>
            {
                entity.ToTable("selpayments");

                // The key follows the order of this anonymous type, so PayDate leads the composite
                // key.
                entity.HasKey(e => new { e.PayDate, e.Company, e.Org, e.FfolioAccpay });

                // Local or unspecified times are marked UTC before writing without shifting the
                // clock value, and values read back are marked UTC. Because the column is a date,
                // the calendar day given by the caller is kept.
                entity.Property(e => e.PayDate)
                    .HasColumnName("pay_date")
                    .HasColumnType("date")
                    .IsRequired()
                    .HasConversion(
                        v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                        v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
                entity.Property(e => e.Company).HasColumnName("company").HasMaxLength(1).IsRequired();
                entity.Property(e => e.Org).HasColumnName("org").HasMaxLength(6).IsRequired();
                entity.Property(e => e.FfolioAccpay).HasColumnName("ffolio_accpay").HasMaxLength(9).IsRequired();
                // FfolioAccpay must also be unique on its own, so a second row with the same value
                // is rejected even when its date, company or org differ. As a result, the wider
                // key never separates two rows by those fields alone.
                entity.HasIndex(e => e.FfolioAccpay).IsUnique();
                entity.Property(e => e.ChqFl).HasColumnName("chq_fl").HasMaxLength(1);
                entity.Property(e => e.PaidFl).HasColumnName("paid_fl").HasMaxLength(1);
                entity.Property(e => e.PaidMethod).HasColumnName("paid_method").HasMaxLength(1);
                entity.Property(e => e.Chqno).HasColumnName("chqno").HasMaxLength(8);
                // Failure text longer than 90 characters does not fit the column.
                entity.Property(e => e.FailedMessage).HasColumnName("failed_message").HasMaxLength(90);
                entity.Property(e => e.ReimbPayMethod).HasColumnName("reimb_pay_method").HasMaxLength(1);
                entity.Property(e => e.Proj).HasColumnName("proj").HasMaxLength(7);
            });
        }
    }
}
