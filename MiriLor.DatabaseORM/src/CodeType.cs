/*
 * Maps the codetype table, one row per code type that rows of the codes table point to through
 * their code_type column. Besides a description, each row holds text columns for a code format,
 * minimum and maximum, four header and format slots, an explanation and a regex. All of these are
 * plain strings with no checks in this mapping. ConfigureModelBuilder sets the single-column key
 * and the lengths, and must run on the ModelBuilder for them to apply.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// The inner parentheses only group the string, so the table name is codetype, as ToTable
    /// repeats below.
    /// </summary>
    [Table(("codetype"))]
    public class CodeType
    {

        /// <summary>
        /// Key and principal for Code.CodeTypeId; required makes object initializers set it.
        /// </summary>
        [Column("code_type")]
        public required string Id { get; set; }

        [Column("des")]
        public string? Description { get; set; }

        [Column("code_format")]
        public string? CodeFormat { get; set; }

        [Column("code_min")]
        public string? CodeMin { get; set; }

        [Column("code_max")]
        public string? CodeMax { get; set; }

        [Column("change_fl")]
        public string? ChangeFlag { get; set; }

        [Column("header1")]
        public string? Header1 { get; set; }

        [Column("header2")]
        public string? Header2 { get; set; }

        [Column("header3")]
        public string? Header3 { get; set; }

        [Column("header4")]
        public string? Header4 { get; set; }

        [Column("format1")]
        public string? Format1 { get; set; }

        [Column("format2")]
        public string? Format2 { get; set; }

        [Column("format3")]
        public string? Format3 { get; set; }

        [Column("format4")]
        public string? Format4 { get; set; }

        [Column("explain")]
        public string? Explanation { get; set; }

        [Column("usage_control_200")]
        public string? UsageControl200 { get; set; }

        [Column("revno")]
        public string? RevisionNumber { get; set; }

        [Column("regex")]
        public string? Regex { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CodeType>(entity =>
            {
                entity.ToTable("codetype");
                // A single-column key, unlike the composite keys of Code and ChequeRecord; Code
                // points at it through HasPrincipalKey.
                entity.HasKey(e => e.Id);
                entity.Property(e => e.Id).HasColumnName("code_type").HasMaxLength(3);
                // 30 characters here, while Code.Description allows 40 for a column also named
                // des.
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
                entity.Property(e => e.CodeFormat).HasColumnName("code_format").HasMaxLength(7);
                // Up to seven characters of text, the same width as CodeFormat and Format1 to
                // Format4.
                entity.Property(e => e.CodeMin).HasColumnName("code_min").HasMaxLength(7);
                entity.Property(e => e.CodeMax).HasColumnName("code_max").HasMaxLength(7);
                entity.Property(e => e.ChangeFlag).HasColumnName("change_fl").HasMaxLength(1);
                entity.Property(e => e.Header1).HasColumnName("header1").HasMaxLength(30);
                entity.Property(e => e.Header2).HasColumnName("header2").HasMaxLength(30);
                entity.Property(e => e.Header3).HasColumnName("header3").HasMaxLength(30);
                entity.Property(e => e.Header4).HasColumnName("header4").HasMaxLength(30);
                entity.Property(e => e.Format1).HasColumnName("format1").HasMaxLength(7);
                entity.Property(e => e.Format2).HasColumnName("format2").HasMaxLength(7);
                entity.Property(e => e.Format3).HasColumnName("format3").HasMaxLength(7);
                entity.Property(e => e.Format4).HasColumnName("format4").HasMaxLength(7);
                entity.Property(e => e.Explanation).HasColumnName("explain").HasMaxLength(60);
                entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
                entity.Property(e => e.RevisionNumber).HasColumnName("revno").HasMaxLength(5);
                // Up to 100 characters, saved as text; this mapping neither compiles nor checks
                // the pattern.
                entity.Property(e => e.Regex).HasColumnName("regex").HasMaxLength(100);
            });
        }
    }

}
