/*
 * Maps the allocs table, one row per allocation code, for Entity Framework Core. The attributes
 * and ConfigureModelBuilder name the same table and columns, and the builder method adds the key
 * and the length limit of each column. Every column other than the code is an optional string, so
 * a row can be saved with only its code set.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("allocs")]
    public class Allocation
    {
        [Column("alloc")]
        public required string Code { get; set; }

        [Column("des")]
        public string? Description { get; set; }

        [Column("head")]
        public string? Header { get; set; }

        [Column("seq")]
        public string? Sequence { get; set; }

        [Column("usage_control_200")]
        public string? UsageControl200 { get; set; }

        [Column("alloc_pl")]
        public string? AllocationPl { get; set; }

        [Column("glreport")]
        public string? GlReport { get; set; }

        [Column("a_export")]
        public string? AExport { get; set; }

        [Column("b_export")]
        public string? BExport { get; set; }

        [Column("ifrs_account")]
        public string? IfrsAccount { get; set; }

        [Column("acc_num")]
        public string? AccountNumber { get; set; }
        
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Allocation>(entity =>
            {
                entity.ToTable("allocs");
                // Code alone is the key, so each code can appear only once. Its limit of 4
                // characters matches the alloc column length configured in Accrual and Answer.
                entity.HasKey(e => e.Code);

                entity.Property(e => e.Code).HasColumnName("alloc").HasMaxLength(4);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
                // Header, UsageControl200 and GlReport hold at most one character each. Like the
                // other limits here, these are model metadata, and nothing in this method checks
                // or trims a longer value.
                entity.Property(e => e.Header).HasColumnName("head").HasMaxLength(1);
                entity.Property(e => e.Sequence).HasColumnName("seq").HasMaxLength(3);
                entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
                entity.Property(e => e.AllocationPl).HasColumnName("alloc_pl").HasMaxLength(4);
                entity.Property(e => e.GlReport).HasColumnName("glreport").HasMaxLength(1);
                entity.Property(e => e.AExport).HasColumnName("a_export").HasMaxLength(10);
                entity.Property(e => e.BExport).HasColumnName("b_export").HasMaxLength(10);
                entity.Property(e => e.IfrsAccount).HasColumnName("ifrs_account").HasMaxLength(20);
                entity.Property(e => e.AccountNumber).HasColumnName("acc_num").HasMaxLength(20);
            });
        }
    }
}
