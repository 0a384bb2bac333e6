/*
 * Maps rows of the codes table, each a code value within a code type, and ties every row to its
 * CodeType through code_type. The key is the pair of type and value, so one value may repeat
 * across types but not within one. ConfigureModelBuilder must run on the ModelBuilder for the
 * lengths, key and link to apply.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("codes")] // Matches CREATE TABLE codes
    public class Code
    {
        /// <summary>
        /// The required modifier makes object initializers set this and CodeValue; it is also the
        /// foreign key to CodeType.Id.
        /// </summary>
        [Column("code_type")]
        public required string CodeTypeId { get; set; }
        public virtual CodeType? CodeType { get; set; }

        [Column("code")]
        public required string CodeValue { get; set; }

        [Column("des")]
        public string? Description { get; set; }

        [Column("value1")]
        public string? Value1 { get; set; }

        [Column("value2")]
        public string? Value2 { get; set; }

        [Column("value3")]
        public string? Value3 { get; set; }

        [Column("value4")]
        public string? Value4 { get; set; }

        [Column("status_c")]
        public string? StatusCode { get; set; }

        [Column("usage_control_200")]
        public string? UsageControl200 { get; set; }

        [Column("change_fl")]
        public string? ChangeFlag { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Code>(entity =>
            {
                entity.ToTable("codes");
                // Example: type ABC with code 1 and type XYZ with code 1 are two rows, while a
                // second ABC with code 1 breaks the key.
                entity.HasKey(e => new { e.CodeTypeId, e.CodeValue });
                // Three characters, the same limit as CodeType.Id, which this value must match.
                entity.Property(e => e.CodeTypeId).HasColumnName("code_type").HasMaxLength(3);
                entity.Property(e => e.CodeValue).HasColumnName("code").HasMaxLength(6);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
                entity.Property(e => e.Value1).HasColumnName("value1").HasMaxLength(7);
                entity.Property(e => e.Value2).HasColumnName("value2").HasMaxLength(7);
                entity.Property(e => e.Value3).HasColumnName("value3").HasMaxLength(7);
                entity.Property(e => e.Value4).HasColumnName("value4").HasMaxLength(7);
                entity.Property(e => e.StatusCode).HasColumnName("status_c").HasMaxLength(1);
                entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
                entity.Property(e => e.ChangeFlag).HasColumnName("change_fl").HasMaxLength(1);

                // CodeType has no collection back to its codes, and NoAction keeps EF from
                // cascading a deleted CodeType to them.
                entity.HasOne(e => e.CodeType)
                  .WithMany()
                  .HasForeignKey(e => e.CodeTypeId)
                  .HasPrincipalKey(c => c.Id) // 👈 principal = CodeType.Id
                  .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}
