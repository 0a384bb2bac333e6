/*
 * Maps rows of the sbrbasdesc table onto an Entity Framework Core entity: the attributes bind the
 * table and column names, and ConfigureModelBuilder adds the composite key and column length
 * limits. Non-key columns are nullable strings, including the single-character flag columns.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrbasdesc")]
public class SbrBasDataDesc
{
    [Column("sbr_name")]
    public string SbrName { get; set; } = string.Empty;

    [Column("seq")]
    public string? Seq { get; set; }

    [Column("is_editable")]
    public string? IsEditable { get; set; }

    [Column("nillable")]
    public string? Nillable { get; set; }

    [Column("zendaza_desc")]
    public string? ZendazaDescription { get; set; }

    [Column("context")]
    public string Context { get; set; } = string.Empty;

    [Column("bas_code")]
    public string? BasCode { get; set; }

    [Column("is_visible")]
    public string? IsVisible { get; set; }

    [Column("of_type")]
    public string? OfType { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrBasDataDesc>(entity =>
        {
            // No property follows EF Core's key naming convention, so this composite key gives the
            // entity its identity; one SbrName may appear once for each distinct Context.
            entity.HasKey(e => new { e.SbrName, e.Context });

            // Lengths set here become column sizes in a model-generated schema, and the provider
            // may enforce them when saving.
            entity.Property(e => e.Seq).HasColumnName("seq").HasMaxLength(4);
            // Flags such as is_editable, nillable, is_visible and of_type hold at most one
            // character.
            entity.Property(e => e.IsEditable).HasColumnName("is_editable").HasMaxLength(1);
            entity.Property(e => e.Nillable).HasColumnName("nillable").HasMaxLength(1);
            entity.Property(e => e.ZendazaDescription).HasColumnName("zendaza_desc").HasMaxLength(1024);
            // As a key part, SbrName is non-nullable and defaults to an empty string, so an unset
            // name is stored as empty rather than null.
            entity.Property(e => e.SbrName).HasColumnName("sbr_name").HasMaxLength(1024);
            entity.Property(e => e.BasCode).HasColumnName("bas_code").HasMaxLength(3);
            entity.Property(e => e.IsVisible).HasColumnName("is_visible").HasMaxLength(1);
            entity.Property(e => e.Context).HasColumnName("context").HasMaxLength(128);
            entity.Property(e => e.OfType).HasColumnName("of_type").HasMaxLength(1);
        });
    }
}
