/*
 * Maps the quoteorgdetail table onto QuoteOrgDetail for Entity Framework Core, using a seven-part
 * key: the five QuoteOrg key fields plus takeoff and subitem. ConfigureModelBuilder sets column
 * names, lengths and numeric precision. Each of the seven key columns, and RpcCreator, gets a
 * converter that writes the string unchanged but strips trailing spaces when reading, so loaded
 * keys compare equal to unpadded values held in code. The creation timestamp gets the same UTC
 * conversion as the other quote tables.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("quoteorgdetail")]
public class QuoteOrgDetail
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

    [Column("takeoff")]
    public required string Takeoff { get; set; }

    [Column("subitem")]
    public required string Subitem { get; set; }

    [Column("rate")]
    public decimal? Rate { get; set; }

    [Column("extension")]
    public decimal? Extension { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<QuoteOrgDetail>(entity =>
        {
            // Adding Takeoff and Subitem to the five QuoteOrg key fields lets many detail rows
            // share one project, estimate item, allocation, package and org combination.
            entity.HasKey(e => new
            {
                e.ProjectCode,
                e.EstimateItem,
                e.AllocationCode,
                e.Package,
                e.OrgId,
                e.Takeoff,
                e.Subitem
            });

            // Trim the padding of CHAR columns when reading
            entity.Property(e => e.ProjectCode).HasColumnName("proj")
                .HasMaxLength(7).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            // Uses the same write-unchanged, read-trimmed pattern as ProjectCode. A stored value
            // of "E01   " comes back as "E01".
            entity.Property(e => e.EstimateItem).HasColumnName("est_item")
                .HasMaxLength(6).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            entity.Property(e => e.AllocationCode).HasColumnName("alloc")
                .HasMaxLength(4).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            entity.Property(e => e.Package).HasColumnName("package")
                .HasMaxLength(1).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            entity.Property(e => e.OrgId).HasColumnName("org")
                .HasMaxLength(6).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            entity.Property(e => e.Takeoff).HasColumnName("takeoff")
                .HasMaxLength(5).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            // Subitem is marked IsRequired here, while in Quote it relies on key membership alone.
            entity.Property(e => e.Subitem).HasColumnName("subitem")
                .HasMaxLength(2).IsRequired()
                .HasConversion(
                    v => v,
                    v => v.TrimEnd());

            // Rate keeps three decimals and up to eight integer digits, for example 12345678.125.
            entity.Property(e => e.Rate).HasColumnName("rate").HasColumnType("numeric(11,3)");
            // Extension keeps two decimals and up to eighteen integer digits.
            entity.Property(e => e.Extension).HasColumnName("extension").HasColumnType("numeric(20,2)");

            // RpcCreator is nullable, so the read converter keeps null as null and trims only
            // non-null values.
            entity.Property(e => e.RpcCreator).HasColumnName("rpc_creator")
                .HasMaxLength(6)
                .HasConversion(
                    v => v,
                    v => v == null ? null : v.TrimEnd());

            // Saving turns Local or Unspecified values into UTC via ToUniversalTime. Reading only
            // sets Kind to Utc, because the values were saved as UTC.
            entity.Property(e => e.AutoICreateDate)
                  .HasColumnName("auto_i_create_date")
                  .HasColumnType("timestamp with time zone")
                  .HasConversion(
                      v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null);
        });
    }
}
