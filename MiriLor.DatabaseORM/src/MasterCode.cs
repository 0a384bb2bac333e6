using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Master reference table for codes.
/// Maps to the PostgreSQL table <c>codes_m</c>.
/// </summary>
[Table("codes_m")]
public class MasterCode
{
    /// <summary>Maps to PostgreSQL column <c>code_type</c>, CHAR(3).</summary>
    [Column("code_type")]
    public string CodeTypeId { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>code</c>, CHAR(6).</summary>
    [Column("code")]
    public string CodeValue { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>des</c>, VARCHAR(40).</summary>
    [Column("des")]
    public string Description { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>value1</c>, CHAR(7).</summary>
    [Column("value1")]
    public string Value1 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>value2</c>, CHAR(7).</summary>
    [Column("value2")]
    public string Value2 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>value3</c>, CHAR(7).</summary>
    [Column("value3")]
    public string Value3 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>value4</c>, CHAR(7).</summary>
    [Column("value4")]
    public string Value4 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>status_c</c>, CHAR(1).</summary>
    [Column("status_c")]
    public string StatusCode { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>usage_control_200</c>, CHAR(1).</summary>
    [Column("usage_control_200")]
    public string UsageControl200 { get; set; } = string.Empty;

    /// <summary>Maps to PostgreSQL column <c>change_fl</c>, CHAR(1).</summary>
    [Column("change_fl")]
    public string ChangeFlag { get; set; } = string.Empty;

    /// <summary>Navigation property to the parent <see cref="CodeType"/>.</summary>
    public virtual CodeType? CodeType { get; set; }

    /// <summary>Configures the entity model builder for this contract type.</summary>
    /// <param name="modelBuilder">The EF Core model builder.</param>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        // Code list rows are unique per code type and code value; the same code value may repeat
        // under different types.
        _ = modelBuilder.Entity<MasterCode>(entity =>
        {
            _ = entity.ToTable("codes_m");
            // Both key parts default to an empty string, not null, so an unset key is saved as
            // empty and still has to be unique.
            _ = entity.HasKey(e => new { e.CodeTypeId, e.CodeValue });

            // Also the foreign key to CodeType, so it has to match an existing CodeType Id for the
            // row to save.
            _ = entity.Property(e => e.CodeTypeId)
                .HasColumnName("code_type")
                .HasMaxLength(3);

            _ = entity.Property(e => e.CodeValue)
                .HasColumnName("code")
                .HasMaxLength(6);

            _ = entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(40);

            // Value1 to Value4 share one seven-character limit; nothing in this mapping sets what
            // each one means.
            _ = entity.Property(e => e.Value1)
                .HasColumnName("value1")
                .HasMaxLength(7);

            _ = entity.Property(e => e.Value2)
                .HasColumnName("value2")
                .HasMaxLength(7);

            _ = entity.Property(e => e.Value3)
                .HasColumnName("value3")
                .HasMaxLength(7);

            _ = entity.Property(e => e.Value4)
                .HasColumnName("value4")
                .HasMaxLength(7);

            // Every one-character flag here defaults to an empty string, not to a fixed flag
            // value.
            _ = entity.Property(e => e.StatusCode)
                .HasColumnName("status_c")
                .HasMaxLength(1);

            _ = entity.Property(e => e.UsageControl200)
                .HasColumnName("usage_control_200")
                .HasMaxLength(1);

            _ = entity.Property(e => e.ChangeFlag)
                .HasColumnName("change_fl")
                .HasMaxLength(1);

            // The relationship has no inverse collection on CodeType. NoAction means deleting a
            // code type that still has codes fails in the database rather than cascading.
            _ = entity.HasOne(e => e.CodeType)
                .WithMany()
                .HasForeignKey(e => e.CodeTypeId)
                .HasPrincipalKey(c => c.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
