/*
 * Maps one row of the cfmast table to a cash-flow record for a sequence and project, and gives EF
 * Core the mapping through ConfigureModelBuilder. The attributes on each property name the same
 * columns that the fluent calls name again, and the fluent calls add the key, text lengths,
 * numeric precision and date conversions. ConfigureModelBuilder must run on the context's model
 * builder while the model is built, or none of these keys, lengths or conversions apply.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    // 1. 实体类定义
    #region CashFlowMaster Object
    [Table("cfmast")]
    public class CashFlowMaster
    {
        /// <summary>
        /// Forms the key together with Project. Both default to the literal DEFAULT, so an entity
        /// whose key is never assigned is saved under that key, and a second such entity tracked in
        /// the same context clashes with the first.
        /// </summary>
        [Column("cfseq")]
        public string CashFlowSequence { get; set; } = "DEFAULT";

        [Column("proj")]
        public string Project { get; set; } = "DEFAULT";

        /// <summary>
        /// Stored as a PostgreSQL date, so any time of day is dropped and the calendar day given
        /// is kept.
        /// </summary>
        [Column("cf_date")]
        public DateTime CashFlowDate { get; set; }
        
        /// <summary>
        /// A nullable date: null stays null through the conversion in both directions, so an unset
        /// adjustment leaves the column NULL.
        /// </summary>
        [Column("adjust_date")]
        public DateTime? AdjustmentDate { get; set; }
        
        [Column("adjust_who")]
        public string AdjustedBy { get; set; } = string.Empty;

        [Column("save_status")]
        public string SaveStatus { get; set; } = string.Empty;
        
        [Column("del_fl")]
        public string DeleteFlag { get; set; } = string.Empty;
        
        [Column("identifier")]
        public string Identifier { get; set; } = string.Empty;
        
        /// <summary>
        /// The five decimal amounts start at 0 rather than null, so a new record saves zeros unless
        /// they are set.
        /// </summary>
        [Column("ff_cost")]
        public decimal FinalForecastCost { get; set; } = 0;
        
        [Column("keep_fl_201")]
        public string KeepFlag { get; set; } = string.Empty;
        
        [Column("mgt_mgn")]
        public decimal ManagementMargin { get; set; } = 0;
        
        [Column("del_who")]
        public string DeletedBy { get; set; } = string.Empty;
        
        [Column("del_date")]
        public DateTime? DeletedDate { get; set; }
        
        [Column("run_who")]
        public string RunBy { get; set; } = string.Empty;
        
        [Column("run_date")]
        public DateTime? RunDate { get; set; }
        
        [Column("ff_mgn")]
        public decimal FinalForecastMargin { get; set; } = 0;
        
        [Column("rev_cont")]
        public decimal RevisedContract { get; set; } = 0;
        
        [Column("safe_vary")]
        public decimal SafetyVariance { get; set; } = 0;
        
        [Column("ff_date")]
        public DateTime? FinalForecastDate { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            // 1. 绑定物理表名
            modelBuilder.Entity<CashFlowMaster>(entity =>
            {
                // This repeats the [Table] name. When both are given, EF Core uses the fluent
                // call, so a rename must change both to keep them in step.
                entity.ToTable("cfmast");

                // 2. 配置双主键 (Composite Primary Key)
                entity.HasKey(e => new { e.CashFlowSequence, e.Project });

                // 3. 配置主键与文本列的字符长度
                entity.Property(e => e.CashFlowSequence).HasColumnName("cfseq").HasMaxLength(6);
                // The key columns are limited to six and seven characters. EF does not trim, so a
                // longer value reaches the database as given.
                entity.Property(e => e.Project).HasColumnName("proj").HasMaxLength(7);

                // 4. 日期类型转换与列名映射 (标记为 UTC)
                entity.Property(e => e.CashFlowDate)
                      .HasColumnName("cf_date")
                      .HasConversion(
                          v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                          v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                      .HasColumnType("date");

                // Non-UTC values are relabelled UTC with SpecifyKind, which keeps the clock time.
                // A Local value of 23:30 is passed on as 23:30 UTC, not shifted.
                entity.Property(e => e.AdjustmentDate)
                      .HasColumnName("adjust_date")
                      .HasConversion(
                          v => v.HasValue
                              ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                              : null,
                          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                      .HasColumnType("date");

                entity.Property(e => e.AdjustedBy).HasColumnName("adjust_who").HasMaxLength(6);
                // The flag columns here and on the next lines hold one character each. Their
                // properties default to empty strings, never null.
                entity.Property(e => e.SaveStatus).HasColumnName("save_status").HasMaxLength(1);
                entity.Property(e => e.DeleteFlag).HasColumnName("del_fl").HasMaxLength(1);
                entity.Property(e => e.Identifier).HasColumnName("identifier").HasMaxLength(25);
                entity.Property(e => e.KeepFlag).HasColumnName("keep_fl_201").HasMaxLength(1);

                // 6. 货币/数值类型列名映射及核心精度限制
                entity.Property(e => e.FinalForecastCost).HasColumnName("ff_cost").HasColumnType("numeric(20,3)");
                // numeric(20,3) allows 17 integer digits and 3 decimals. PostgreSQL rounds extra
                // decimals on input, so 10.1235 is stored and read back as 10.124.
                entity.Property(e => e.ManagementMargin).HasColumnName("mgt_mgn").HasColumnType("numeric(20,3)");

                entity.Property(e => e.DeletedBy).HasColumnName("del_who").HasMaxLength(6);

                // Same nullable UTC marking as the adjustment date; a local time near midnight
                // keeps its calendar day.
                entity.Property(e => e.DeletedDate)
                      .HasColumnName("del_date")
                      .HasConversion(
                          v => v.HasValue
                              ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                              : null,
                          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                      .HasColumnType("date");

                // The three user columns (adjust_who, del_who, run_who) share the six-character
                // limit.
                entity.Property(e => e.RunBy).HasColumnName("run_who").HasMaxLength(6);

                // Same rule as the other nullable dates: Unspecified kind is only marked UTC,
                // without shifting, before the date part is kept.
                entity.Property(e => e.RunDate)
                      .HasColumnName("run_date")
                      .HasConversion(
                          v => v.HasValue
                              ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                              : null,
                          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                      .HasColumnType("date");

                // These use the same numeric(20,3) precision and rounding as the cost and
                // management margin columns.
                entity.Property(e => e.FinalForecastMargin).HasColumnName("ff_mgn").HasColumnType("numeric(20,3)");
                entity.Property(e => e.RevisedContract).HasColumnName("rev_cont").HasColumnType("numeric(20,3)");
                entity.Property(e => e.SafetyVariance).HasColumnName("safe_vary").HasColumnType("numeric(20,3)");

                // The final forecast date follows the same nullable, relabel-only UTC rule as the
                // other optional dates.
                entity.Property(e => e.FinalForecastDate)
                      .HasColumnName("ff_date")
                      .HasConversion(
                          v => v.HasValue
                              ? (v.Value.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc))
                              : null,
                          v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                      .HasColumnType("date");
            });
        }
    }
    #endregion
}
