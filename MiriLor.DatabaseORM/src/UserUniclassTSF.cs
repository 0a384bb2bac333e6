/*
 * Maps rows of the uniclass_tsf_u table to an Entity Framework Core entity, with each property's
 * column name given by an attribute. The static ConfigureModelBuilder repeats those names through
 * the fluent API. It also adds what the attributes do not supply: the composite primary key and a
 * maximum length for every column. It has to be run on the ModelBuilder the context uses, because
 * neither key property fits EF Core's key-naming convention and no key would be found otherwise.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("uniclass_tsf_u")]
public class UserUniclassTsf
{
    [Column("uniclass2_code")]
    public required string Uniclass2Code { get; set; }

    [Column("tsf_id")]
    public required string TsfId { get; set; }

    [Column("type")]
    public string? Type { get; set; }

    [Column("unit_type")]
    public string? UnitType { get; set; }

    [Column("size")]
    public string? Size { get; set; }

    [Column("size_unit")]
    public string? SizeUnit { get; set; }

    [Column("base_material")]
    public string? BaseMaterial { get; set; }

    [Column("finish")]
    public string? Finish { get; set; }

    [Column("colour")]
    public string? Colour { get; set; }

    [Column("tsf_des1")]
    public string? TsfDescription1 { get; set; }

    [Column("tsf_des2")]
    public string? TsfDescription2 { get; set; }

    [Column("usage_202")]
    public string? Usage202 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserUniclassTsf>(entity =>
        {
            // Primary key: (uniclass2_code, tsf_id)
            entity.HasKey(e => new { e.Uniclass2Code, e.TsfId });

            // Both key parts are capped and marked IsRequired so their columns stay non-null; a
            // 15-character Uniclass2Code would exceed the 14 allowed here.
            entity.Property(e => e.Uniclass2Code)
                  .HasColumnName("uniclass2_code")
                  .HasMaxLength(14)
                  .IsRequired();

            entity.Property(e => e.TsfId)
                  .HasColumnName("tsf_id")
                  .HasMaxLength(6)
                  .IsRequired();

            // The remaining properties are typed string? so their columns stay nullable, and only
            // a length is configured for them.
            entity.Property(e => e.Type)
                  .HasColumnName("type")
                  .HasMaxLength(10);

            entity.Property(e => e.UnitType)
                  .HasColumnName("unit_type")
                  .HasMaxLength(2);

            entity.Property(e => e.Size)
                  .HasColumnName("size")
                  .HasMaxLength(20);

            entity.Property(e => e.SizeUnit)
                  .HasColumnName("size_unit")
                  .HasMaxLength(2);

            entity.Property(e => e.BaseMaterial)
                  .HasColumnName("base_material")
                  .HasMaxLength(10);

            entity.Property(e => e.Finish)
                  .HasColumnName("finish")
                  .HasMaxLength(10);

            // Colour allows up to 7 characters, which is shorter than the 10 allowed for Type,
            // BaseMaterial and Finish.
            entity.Property(e => e.Colour)
                  .HasColumnName("colour")
                  .HasMaxLength(7);

            entity.Property(e => e.TsfDescription1)
                  .HasColumnName("tsf_des1")
                  .HasMaxLength(60);

            entity.Property(e => e.TsfDescription2)
                  .HasColumnName("tsf_des2")
                  .HasMaxLength(60);

            // Usage202 holds at most a single character.
            entity.Property(e => e.Usage202)
                  .HasColumnName("usage_202")
                  .HasMaxLength(1);
        });
    }
}
