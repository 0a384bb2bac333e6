/*
 * Maps the codes_u table of coded values grouped by code type, each with a description, four short
 * value slots and flags. ConfigureModelBuilder sets the composite key, the column sizes and a link
 * from each row to its CodeType.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("codes_u")]
public class UserCode
{
    [Column("code_type")]
    public string CodeTypeId { get; set; } = string.Empty;

    [Column("code")]
    public string CodeValue { get; set; } = string.Empty;

    [Column("des")]
    public string Description { get; set; } = string.Empty;

    [Column("value1")]
    public string Value1 { get; set; } = string.Empty;

    [Column("value2")]
    public string Value2 { get; set; } = string.Empty;

    [Column("value3")]
    public string Value3 { get; set; } = string.Empty;

    [Column("value4")]
    public string Value4 { get; set; } = string.Empty;

    [Column("status_c")]
    public string StatusCode { get; set; } = string.Empty;

    [Column("usage_control_200")]
    public string UsageControl200 { get; set; } = string.Empty;

    [Column("change_fl")]
    public string ChangeFlag { get; set; } = string.Empty;

    /// <summary>
    /// Navigation to the CodeType whose Id matches CodeTypeId, as configured in
    /// ConfigureModelBuilder.
    /// </summary>
    public virtual CodeType? CodeType { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserCode>(entity =>
        {
            entity.ToTable("codes_u");
            // Rows are unique per code type and code, so the same code may repeat under different
            // types. The code type part also serves as the foreign key to CodeType's Id,
            // configured below with DeleteBehavior.NoAction, so EF does not cascade a code type's
            // deletion to its codes.
            entity.HasKey(e => new { e.CodeTypeId, e.CodeValue });

            entity.Property(e => e.CodeTypeId).HasColumnName("code_type").HasMaxLength(3);
            entity.Property(e => e.CodeValue).HasColumnName("code").HasMaxLength(6);
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(40);
            // The four value slots hold at most seven characters each.
            entity.Property(e => e.Value1).HasColumnName("value1").HasMaxLength(7);
            entity.Property(e => e.Value2).HasColumnName("value2").HasMaxLength(7);
            entity.Property(e => e.Value3).HasColumnName("value3").HasMaxLength(7);
            entity.Property(e => e.Value4).HasColumnName("value4").HasMaxLength(7);
            entity.Property(e => e.StatusCode).HasColumnName("status_c").HasMaxLength(1);
            entity.Property(e => e.UsageControl200).HasColumnName("usage_control_200").HasMaxLength(1);
            entity.Property(e => e.ChangeFlag).HasColumnName("change_fl").HasMaxLength(1);

            // Navigation Properties

            entity.HasOne(e => e.CodeType)
                .WithMany()
                .HasForeignKey(e => e.CodeTypeId)
                .HasPrincipalKey(c => c.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
