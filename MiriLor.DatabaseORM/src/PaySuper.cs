using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// One superannuation payment line for a contract within a pay run; dates are always handed
    /// back as UTC-kind DateTime values.
    /// </summary>
    [Table("paysuper")]
    public class PaySuper
    {
        /// <summary>
        /// Contract Identifier
        /// </summary>
        [Column("rpc")]
        public required string RpcId { get; set; }

        /// <summary>
        /// Payrun
        /// </summary>
        [Column("payrun")]
        public required int Payrun { get; set; }

        /// <summary>
        /// Pay Sequence
        /// </summary>
        [Column("payseq")]
        public required string PaySequence { get; set; }

        /// <summary>
        /// Organisation Identifier
        /// </summary>
        [Column("org")]
        public string? OrgId { get; set; }

        /// <summary>
        /// Element 5.25
        /// </summary>
        [Column("element_525")]
        public string? Element525 { get; set; }

        /// <summary>
        /// Order Number
        /// </summary>
        [Column("ord")]
        public string? OrderNumber { get; set; }

        /// <summary>
        /// Company Identifier
        /// </summary>
        [Column("company")]
        public string? CompanyId { get; set; }

        /// <summary>
        /// Invoice Amount
        /// </summary>
        [Column("invamt")]
        public decimal? Invamt { get; set; }

        /// <summary>
        /// Folio Account Payable
        /// </summary>
        [Column("ffolio_accpay")]
        public string? FfolioAccpay { get; set; }

        /// <summary>
        /// Cheque Number
        /// </summary>
        [Column("chqno")]
        public string? ChequeNumber { get; set; }

        /// <summary>
        /// Apply To Date
        /// </summary>
        [Column("applyto_date")]
        public DateTime? ApplytoDate { get; set; }

        /// <summary>
        /// Master Identifier
        /// </summary>
        [Column("master_id")]
        public int? MasterId { get; set; }

        /// <summary>
        /// Direct
        /// </summary>
        [Column("direct")]
        public string? Direct { get; set; }

        /// <summary>
        /// Contract Creator Identifier
        /// </summary>
        [Column("rpc_creator")]
        public string? RpcCreatorId { get; set; }

        /// <summary>
        /// Create Date
        /// </summary>
        [Column("create_date")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Element 5.20
        /// </summary>
        [Column("element_520")]
        public string? Element520 { get; set; }

        /// <summary>
        /// Product Identifier
        /// </summary>
        [Column("product_id")]
        public string? ProductId { get; set; }

        /// <summary>
        /// Run Date
        /// </summary>
        [Column("run_date")]
        public DateTime? RunDate { get; set; }

        /// <summary>
        /// Configure the entity type in the Entity Framework model builder.
        /// </summary>
        /// <param name="modelBuilder">The model builder instance.</param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // Fluent settings here take precedence over the attributes on the properties, so table
            // and column names must be changed in both places to stay in agreement.
            modelBuilder.Entity<PaySuper>(entity =>
        {
            entity.ToTable("paysuper");

            // A row is identified by contract, pay run and sequence together; a second row with
            // the same three values is a key clash, and none of the three can be left unset.
            entity.HasKey(e => new { e.RpcId, e.Payrun, e.PaySequence });

            entity.Property(e => e.RpcId)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            // An int mapped to numeric(6,0), so only values from -999999 to 999999 fit; larger pay
            // run numbers are refused by the database, not by the int.
            entity.Property(e => e.Payrun)
                .HasColumnName("payrun")
                .HasColumnType("numeric(6,0)");

            entity.Property(e => e.PaySequence)
                .HasColumnName("payseq")
                .HasMaxLength(4);

            entity.Property(e => e.OrgId)
                .HasColumnName("org")
                .HasMaxLength(6);

            entity.Property(e => e.Element525)
                .HasColumnName("element_525")
                .HasMaxLength(2);

            entity.Property(e => e.OrderNumber)
                .HasColumnName("ord")
                .HasMaxLength(8);

            // Length 1 here and in paysuperid, so a company value always fits both tables.
            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            // Two decimal places are kept; a value such as 12.345 is rounded by the database to
            // 12.35 (PostgreSQL rounds half away from zero).
            entity.Property(e => e.Invamt)
                .HasColumnName("invamt")
                .HasColumnType("numeric(20,2)");

            entity.Property(e => e.FfolioAccpay)
                .HasColumnName("ffolio_accpay")
                .HasMaxLength(9);

            entity.Property(e => e.ChequeNumber)
                .HasColumnName("chqno")
                .HasMaxLength(8);

            // The calendar date of the value is kept as given, whatever its kind, so a local
            // midnight at UTC+10 is stored as that same date in this date column.
            entity.Property(e => e.ApplytoDate)
                .HasColumnName("applyto_date")
                .HasColumnType("date")
                .HasConversion<DateTime?>(v => v.HasValue ? DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // Same numeric(6,0) limit as Payrun applies to MasterId.
            entity.Property(e => e.MasterId)
                .HasColumnName("master_id")
                .HasColumnType("numeric(6,0)");

            entity.Property(e => e.Direct)
                .HasColumnName("direct")
                .HasMaxLength(1);

            entity.Property(e => e.RpcCreatorId)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Npgsql writes timestamp with time zone only from UTC-kind values, which is why
            // non-UTC kinds are converted here rather than rejected at save time.
            entity.Property(e => e.CreateDate)
                .HasColumnName("create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            // Element520, ProductId and PaySequence use the same lengths as the paysuperid key
            // columns of the same name, so a payment row's values can be looked up there without
            // truncation.
            entity.Property(e => e.Element520)
                .HasColumnName("element_520")
                .HasMaxLength(6);

            entity.Property(e => e.ProductId)
                .HasColumnName("product_id")
                .HasMaxLength(18);

            // Same conversion as ApplytoDate; a run date given as local midnight east of UTC is
            // stored as that same date.
            entity.Property(e => e.RunDate)
                .HasColumnName("run_date")
                .HasColumnType("date")
                .HasConversion<DateTime?>(v => v.HasValue ? DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null, v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
        });
        }
    }
}
