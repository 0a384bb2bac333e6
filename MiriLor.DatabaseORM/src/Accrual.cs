/*
 * Maps one accrual row, identified by project, date, allocation and order, to the accruals table
 * through Entity Framework Core. The attributes name the table and columns. ConfigureModelBuilder
 * repeats those names and adds the key, the lengths, the column types and the date conversions,
 * and it only takes effect when called while the model is being built. All three date columns
 * follow one rule: values are stored as dates and read back marked UTC.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("accruals")]
    public class Accrual
    {
        [Column("proj")]
        public required string ProjectCode { get; set; }

        [Column("accrual_date")]
        public required DateTime AccrualDate { get; set; }

        [Column("alloc")]
        public required string AllocationCode { get; set; }

        [Column("ord")]
        public required string OrderNumber { get; set; }

        [Column("amd_commit")]
        public decimal AmendedCommitment { get; set; }

        [Column("ap_approved")]
        public decimal ApApproved { get; set; }

        [Column("accrual_amt")]
        public decimal AccrualAmount { get; set; }

        [Column("rpc_creator")]
        public string? RpcCreator { get; set; }

        [Column("create_date")]
        public DateTime? CreateDate { get; set; }

        [Column("rpc_mod")]
        public string? RpcModifier { get; set; }

        [Column("mod_date")]
        public DateTime? ModificationDate { get; set; }
        
        /// <summary>
        /// Takes the context's ModelBuilder. Where the fluent settings here and the attributes
        /// above disagree, the fluent settings take precedence.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Accrual>(entity =>
            {
                entity.ToTable("accruals");
                // The key has four parts, so two accruals may share a project and date as long as
                // the allocation or order differs. EF Core refuses to track two instances whose
                // four values are all equal. Because AccrualDate is part of the key, its UTC
                // conversion below also applies to key values in lookups.
                entity.HasKey(e => new { e.ProjectCode, e.AccrualDate, e.AllocationCode, e.OrderNumber });

                entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);

                // The column holds only a date. On write, a value that is not UTC is marked UTC
                // without shifting, so its calendar date is kept on any machine. On
                // read, values come back marked UTC.
                entity.Property(e => e.AccrualDate)
                    .HasColumnName("accrual_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                        v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

                entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.OrderNumber).HasColumnName("ord").HasMaxLength(8);

                // All three amounts are numeric(20,2), which allows up to 18 digits before the
                // point and 2 after. They are not required members, so an amount that is never set
                // is saved as 0.
                entity.Property(e => e.AmendedCommitment).HasColumnName("amd_commit").HasColumnType("numeric(20,2)");
                entity.Property(e => e.ApApproved).HasColumnName("ap_approved").HasColumnType("numeric(20,2)");
                entity.Property(e => e.AccrualAmount).HasColumnName("accrual_amt").HasColumnType("numeric(20,2)");

                // RpcCreator and RpcModifier are capped at 6 characters. The limit is model
                // metadata, and nothing here shortens a longer value.
                entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator").HasMaxLength(6);
                // Null is written and read as null. A set value gets the same UTC marking and date
                // truncation as AccrualDate.
                entity.Property(e => e.CreateDate).HasColumnName("create_date").HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.RpcModifier).HasColumnName("rpc_mod").HasMaxLength(6);
                // Uses the same null-keeping conversion as CreateDate, so a null ModificationDate
                // is written and read as null.
                entity.Property(e => e.ModificationDate).HasColumnName("mod_date").HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            });
        }
    }
}
