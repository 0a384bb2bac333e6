/*
 * Maps the certlog table, where each row records a state report for a company and control, and
 * gives EF Core the mapping through ConfigureModelBuilder. A row is identified by a four-part key
 * of company, control, sequence and data timestamp, and all four are required properties. The
 * other text columns are optional, and ControlNumber defaults to 0.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    #region CertLog Object
    [Table("certlog")]
    public class CertLog
    {
        [Column("company")] 
        public required string CompanyId { get; set; }

        [Column("ctl")] 
        public required string Control { get; set; }

        [Column("seq")] 
        public required int Sequence { get; set; }

        [Column("auto_i_data_date")] 
        public required DateTime AutoIDataDate { get; set; }

        [Column("host")] 
        public string? Host { get; set; }

        [Column("state")] 
        public string? State { get; set; }

        [Column("state_info")] 
        public string? StateInfo { get; set; }

        [Column("service_des")] 
        public string? ServiceDescription { get; set; }

        [Column("function_type")] 
        public string? FunctionType { get; set; }

        [Column("source")] 
        public string? Source { get; set; }

        [Column("support_fl")] 
        public string? SupportFlag { get; set; }

        [Column("ctl_number")] 
        public decimal ControlNumber { get; set; } = 0;

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CertLog>(entity =>
            {
                entity.ToTable("certlog");
                // All four parts must match to find a row, so two entries that differ only in
                // their timestamp are separate rows.
                entity.HasKey(e => new { e.CompanyId, e.Control, e.Sequence, e.AutoIDataDate });
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
                entity.Property(e => e.Control).HasColumnName("ctl").HasMaxLength(20);
                // The int is stored as numeric(3,0), so only values from -999 to 999 fit, and a
                // larger sequence fails when saved.
                entity.Property(e => e.Sequence).HasColumnName("seq").HasColumnType("numeric(3,0)");
                entity.Property(e => e.Host).HasColumnName("host").HasMaxLength(40);
                entity.Property(e => e.State).HasColumnName("state").HasMaxLength(10);
                entity.Property(e => e.StateInfo).HasColumnName("state_info").HasMaxLength(512);
                // Unlike the relabel-only date conversions in CashFlowMaster, this one shifts
                // non-UTC values with ToUniversalTime, which treats Unspecified as local. On a
                // UTC+8 machine, 10:00 local is written as 02:00 UTC, and values read back are
                // marked UTC.
                entity.Property(e => e.AutoIDataDate)
                    .HasColumnName("auto_i_data_date")
                    .HasConversion(
                        v => v.Kind == DateTimeKind.Utc ? v : v.ToUniversalTime(),
                        v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                    .HasColumnType("timestamp with time zone");
                entity.Property(e => e.ServiceDescription).HasColumnName("service_des").HasMaxLength(70);
                entity.Property(e => e.FunctionType).HasColumnName("function_type").HasMaxLength(1);
                entity.Property(e => e.Source).HasColumnName("source").HasMaxLength(1);
                entity.Property(e => e.SupportFlag).HasColumnName("support_fl").HasMaxLength(1);
                // numeric(4,2) holds at most 99.99. A value of 3.456 is rounded to 3.46, and 100
                // or more overflows the column.
                entity.Property(e => e.ControlNumber).HasColumnName("ctl_number").HasColumnType("numeric(4,2)");
            });
        }
    }
    #endregion
}
