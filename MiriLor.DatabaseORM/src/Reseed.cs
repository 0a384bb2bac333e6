/*
 * Maps the reseed table, one row per Program with an optional revision number, to an EF Core
 * entity. ConfigureModelBuilder repeats the key and column names fluently and adds length limits
 * of 6 and 5 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("reseed")]
public class Reseed
{
    [Key]
    [Column("program")]
    public required string Program { get; set; }

    [Column("revno")]
    public string? RevisionNumber { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Reseed>(entity =>
        {
            entity.HasKey(e => e.Program);

            entity.Property(e => e.Program)
                  .HasColumnName("program")
                  .HasMaxLength(6)
                  .IsRequired();

            entity.Property(e => e.RevisionNumber)
                  .HasColumnName("revno")
                  .HasMaxLength(5);
        });
    }
}
