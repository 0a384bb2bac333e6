/*
 * Maps the ohscodes table, where the pair of Ohs276 and Code identifies each row, which also
 * carries a duration and a description.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ohscodes")]
public class OhsCode
{
    [Column("ohs_276")]
    public required string Ohs276 { get; set; }

    [Column("code")]
    public required string Code { get; set; }

    [Column("duration")]
    public decimal Duration { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    public static void ConfigureModelBuilder(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<OhsCode>(entity =>
        {
            entity.ToTable("ohscodes");
            // Composite key: the same Code may repeat under different Ohs276 values.
            entity.HasKey(e => new { e.Ohs276, e.Code });

            // Values are written unchanged but lose trailing spaces when read, so a stored "AB
            // " comes back as "AB".
            entity.Property(e => e.Ohs276)
                  .HasColumnName("ohs_276")
                  .HasMaxLength(6)
                  .HasConversion(v => v, v => v.TrimEnd());

            entity.Property(e => e.Code)
                  .HasColumnName("code")
                  .HasMaxLength(6)
                  .HasConversion(v => v, v => v.TrimEnd());

            // numeric(4,1) holds at most 999.9, with one decimal place.
            entity.Property(e => e.Duration)
                  .HasColumnName("duration")
                  .HasColumnType("numeric(4,1)");

            entity.Property(e => e.Description)
                  .HasColumnName("des")
                  .HasMaxLength(40);
        });
    }
}
