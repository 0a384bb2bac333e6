/*
 * Maps the quoteorg table onto QuoteOrg for Entity Framework Core, keyed by project, estimate
 * item, allocation code, package and org together. ConfigureModelBuilder repeats the attribute
 * column names and adds length limits and required flags. It also applies the same UTC handling to
 * the creation timestamp that Quote uses.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("quoteorg")]
public class QuoteOrg
{
    [Column("proj")]
    public required string ProjectCode { get; set; }

    [Column("est_item")]
    public required string EstimateItem { get; set; }

    [Column("alloc")]
    public required string AllocationCode { get; set; }

    [Column("package")]
    public required string Package { get; set; }

    [Column("org")]
    public required string OrgId { get; set; }

    [Column("wfolio_opendoc")]
    public string? WfolioOpendoc { get; set; }

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    [Column("rpc_created")]
    public string? RpcCreated { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QuoteOrg>(entity =>
        {
            // Unlike Quote, this key includes AllocationCode and Package but not Takeoff or
            // Subitem. So there is at most one row per org for each combination of project,
            // estimate item, allocation and package.
            entity.HasKey(e => new
            {
                e.ProjectCode,
                e.EstimateItem,
                e.AllocationCode,
                e.Package,
                e.OrgId
            });

            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7).IsRequired();
            entity.Property(e => e.EstimateItem).HasColumnName("est_item").HasMaxLength(6).IsRequired();
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4).IsRequired();
            // Package is a required one-character key column here, whereas in Quote it is
            // optional.
            entity.Property(e => e.Package).HasColumnName("package").HasMaxLength(1).IsRequired();
            entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6).IsRequired();

            // Optional
            entity.Property(e => e.WfolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);

            // Values whose Kind is not Utc are converted to UTC before saving. Values read back
            // are marked Utc without changing the clock time.
            entity.Property(e => e.AutoICreateDate)
                  .HasColumnName("auto_i_create_date")
                  .HasColumnType("timestamp with time zone")
                  .HasConversion(
                      v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);

            entity.Property(e => e.RpcCreated).HasColumnName("rpc_created").HasMaxLength(6);
        });
    }
}
