/*
 * Maps one cheque row of the chqrec table to an Entity Framework Core entity. Columns are named
 * twice: once by attributes on the properties and again in ConfigureModelBuilder, which also sets
 * the four-part key, column lengths, numeric precision, UTC date converters and the link to
 * Organisation. Where both name a column, the fluent setup takes precedence, so a rename has to
 * change both places to keep them in step. The mapping applies only once ConfigureModelBuilder has
 * been invoked on the ModelBuilder while the context's model is built.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("chqrec")]
    public class ChequeRecord
    {
        /// <summary>
        /// First part of the composite key, limited to 8 characters by the fluent mapping; like the
        /// other non-nullable strings it starts as empty, so a new instance never holds null here.
        /// </summary>
        [Column("chqno")]
        public string ChequeNumber { get; set; } = string.Empty;

        [Column("org")]
        public string OrgId { get; set; } = string.Empty;

        /// <summary>
        /// Navigation resolved through OrgId against Organisation.Id; it stays null until the
        /// related row is loaded.
        /// </summary>
        public virtual Organisation? Organisation { get; set; }

        /// <summary>
        /// Because the column is a date, values that differ only in time of day are one key in the
        /// database: 09:00 and 17:00 on the same day, with the same number, org and bank, match the
        /// same row.
        /// </summary>
        [Column("chq_date")]
        public DateTime ChequeDate { get; set; }

        /// <summary>
        /// Stored as numeric(20,2): two decimal places, leaving at most 18 digits before the point.
        /// </summary>
        [Column("amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// One character at most per the fluent mapping, the same width as Company,
        /// AutoReconciliationFlag and PaymentMethod.
        /// </summary>
        [Column("rec_fl")]
        public string ReconciliationFlag { get; set; } = string.Empty;

        [Column("company")]
        public string Company { get; set; } = string.Empty;

        [Column("bank_id")]
        public string BankId { get; set; } = string.Empty;

        /// <summary>
        /// Same numeric(20,2) range as Amount.
        /// </summary>
        [Column("deleted_amount")]
        public decimal DeletedAmount { get; set; }

        /// <summary>
        /// A null is written as a database null; a non-null value is marked UTC the same way as
        /// ChequeDate, without shifting its clock time.
        /// </summary>
        [Column("rec_date")]
        public DateTime? ReconciliationDate { get; set; }

        [Column("auto_rec_fl")]
        public string AutoReconciliationFlag { get; set; } = string.Empty;

        [Column("rpc_creator")]
        public string RpcCreator { get; set; } = string.Empty;

        [Column("create_date")]
        public DateTime? CreateDate { get; set; }

        [Column("fx_type_223")]
        public string FxType223 { get; set; } = string.Empty;

        /// <summary>
        /// Stored as numeric(20,3), one more decimal place than the other amounts, leaving 17
        /// digits before the point.
        /// </summary>
        [Column("fx_payment_value")]
        public decimal FxPaymentValue { get; set; }

        [Column("rpc_expense")]
        public string RpcExpense { get; set; } = string.Empty;

        [Column("payment_method")]
        public string PaymentMethod { get; set; } = string.Empty;

        [Column("base_orig_amount")]
        public decimal BaseOriginalAmount { get; set; }

        [Column("bb_id")]
        public string BbId { get; set; } = string.Empty;

        [Column("account_id")]
        public string AccountId { get; set; } = string.Empty;

        /// <summary>
        /// Up to 40 characters of IBAN text.
        /// </summary>
        [Column("iban_no")]
        public string IbanNumber { get; set; } = string.Empty;

        /// <summary>
        /// Up to 11 characters, the longest SWIFT/BIC form.
        /// </summary>
        [Column("swift_bic")]
        public string SwiftBic { get; set; } = string.Empty;

        // ─────────────────────────────────────────────────────────────
        // 2. TABLE CONFIGURATION (Static Method)
        // ─────────────────────────────────────────────────────────────
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // Because chq_date is part of the key, its stored day decides which row a lookup
            // or update matches.
            modelBuilder.Entity<ChequeRecord>(entity =>
            {
                // --- Table and Key Setup ---
                entity.ToTable("chqrec");

                // ChequeRecord's primary key is a composite of chqno, org, chq_date, and bank_id
                entity.HasKey(e => new { e.ChequeNumber, e.OrgId, e.ChequeDate, e.BankId });

                // --- Property/Column Mapping ---

                // Composite Key columns
                entity.Property(e => e.ChequeNumber).HasColumnName("chqno").HasMaxLength(8);
                // Six characters, which is also the width of RpcCreator, RpcExpense and BbId; this
                // is the foreign key to Organisation.Id configured below.
                entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
                // Column type date drops the time of day; non-UTC values keep their calendar day
                // and are only marked as UTC.
                entity.Property(e => e.ChequeDate).HasColumnName("chq_date").HasColumnType("date")
                    .HasConversion(
                       v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                       v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
                // Two characters; the last of the four key parts.
                entity.Property(e => e.BankId).HasColumnName("bank_id").HasMaxLength(2);

                // Financial Data Columns
                entity.Property(e => e.Amount).HasColumnName("amount").HasColumnType("numeric(20,2)");
                entity.Property(e => e.DeletedAmount).HasColumnName("deleted_amount").HasColumnType("numeric(20,2)");
                // Scale 3 here against scale 2 for the amounts around it, so copying this value
                // into Amount can lose its third decimal.
                entity.Property(e => e.FxPaymentValue).HasColumnName("fx_payment_value").HasColumnType("numeric(20,3)");
                entity.Property(e => e.BaseOriginalAmount).HasColumnName("base_orig_amount").HasColumnType("numeric(20,2)");

                // Flag Columns
                entity.Property(e => e.ReconciliationFlag).HasColumnName("rec_fl").HasMaxLength(1);
                entity.Property(e => e.Company).HasColumnName("company").HasMaxLength(1);

                // Date Columns - Configured with UTC Value Converters
                entity.Property(e => e.ReconciliationDate).HasColumnName("rec_date").HasColumnType("date")
                    .HasConversion(
                       v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                       v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

                entity.Property(e => e.AutoReconciliationFlag).HasColumnName("auto_rec_fl").HasMaxLength(1);
                entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);

                // Same nullable UTC converter as rec_date, keeping the calendar day for non-UTC
                // values.
                entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                    .HasConversion(
                       v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                       v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

                // Code/Reference Columns
                entity.Property(e => e.FxType223).HasColumnName("fx_type_223").HasMaxLength(3);
                entity.Property(e => e.RpcExpense).HasColumnName("rpc_expense").HasMaxLength(6);
                entity.Property(e => e.PaymentMethod).HasColumnName("payment_method").HasMaxLength(1);
                entity.Property(e => e.BbId).HasColumnName("bb_id").HasMaxLength(6);
                // Ten characters.
                entity.Property(e => e.AccountId).HasColumnName("account_id").HasMaxLength(10);
                entity.Property(e => e.IbanNumber).HasColumnName("iban_no").HasMaxLength(40);
                entity.Property(e => e.SwiftBic).HasColumnName("swift_bic").HasMaxLength(11);

                // ─────────────────────────────────────────────────────────────
                // RELATIONSHIP
                // ─────────────────────────────────────────────────────────────

                entity.HasOne(d => d.Organisation)
                    .WithMany() // Organisation does not have an inverse collection
                    .HasForeignKey(d => d.OrgId)
                    .HasPrincipalKey(p => p.Id) // Links to the Organisation's single PK
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}
