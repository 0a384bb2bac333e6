/*
 * Maps rows of the rfis table to an EF Core entity keyed by project, RFI number and amendment, and
 * links each row to its Project. ConfigureModelBuilder sets the composite key, column names and
 * lengths. It also converts the creation timestamp to UTC on write and ties ProjectCode to
 * Project.ProjectCode as the foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("rfis")]
public class Rfi
{
    [Column("proj")]
    public required string ProjectCode { get; set; }
    /// <summary>
    /// EF Core populates this navigation through the ProjectCode foreign key configured at the end
    /// of ConfigureModelBuilder.
    /// </summary>
    public virtual Project? Project { get; set; }

    [Column("rfi")]
    public required string RfiNumber { get; set; }

    [Column("amend")]
    public required string Amendment { get; set; }

    [Column("des")]
    public string? Description { get; set; }

    [Column("alloc")]
    public string? AllocationCode { get; set; }

    [Column("org")]
    public string? OrgId { get; set; }

    [Column("rfolio_risk2do")]
    public string? RfolioRisk2Do { get; set; }

    [Column("wfolio_opendoc")]
    public string? WfolioOpendoc { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Rfi>(entity =>
        {
            // ProjectCode and Amendment have no IsRequired call, but EF Core treats them as
            // non-nullable anyway because they are key members.
            entity.HasKey(e => new { e.ProjectCode, e.RfiNumber, e.Amendment });

            entity.Property(e => e.ProjectCode)
                  .HasColumnName("proj")
                  .HasMaxLength(7);

            entity.Property(e => e.RfiNumber)
                  .HasColumnName("rfi")
                  .HasMaxLength(5)
                  .IsRequired();

            entity.Property(e => e.Amendment)
                  .HasColumnName("amend")
                  .HasMaxLength(2);

            entity.Property(e => e.Description)
                  .HasColumnName("des")
                  .HasMaxLength(30);

            entity.Property(e => e.AllocationCode)
                  .HasColumnName("alloc")
                  .HasMaxLength(4);

            entity.Property(e => e.OrgId)
                  .HasColumnName("org")
                  .HasMaxLength(6);

            entity.Property(e => e.RfolioRisk2Do)
                  .HasColumnName("rfolio_risk2do")
                  .HasMaxLength(9);

            entity.Property(e => e.WfolioOpendoc)
                  .HasColumnName("wfolio_opendoc")
                  .HasMaxLength(9);

            entity.Property(e => e.RpcCreator)
                  .HasColumnName("rpc_creator")
                  .HasMaxLength(6);

            // On write, Local or Unspecified values are converted with ToUniversalTime, which
            // treats Unspecified as local time. At UTC+2, 10:00 is stored as 08:00 UTC. On read,
            // the value is only marked as UTC, not shifted.
            entity.Property(e => e.AutoICreateDate)
                  .HasColumnName("auto_i_create_date")
                  .HasColumnType("timestamp with time zone")
                  .HasConversion(
                      v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : (DateTime?)null,
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);


            // Project.ProjectCode serves as the principal key instead of Project's primary key.
            // NoAction means EF Core issues no cascade for this link, so deleting a project that
            // still has RFIs is left to the database's own foreign key rule, which may refuse it.
            entity.HasOne(e => e.Project)
                .WithMany()
                .HasForeignKey(e => e.ProjectCode)
                .HasPrincipalKey(p => p.ProjectCode)
                .OnDelete(DeleteBehavior.NoAction);

        });
    }
}
