/*
 * Maps rows of the "syscontrols" table, keyed by company, control name and sequence number
 * together, to an Entity Framework Core entity. The attributes supply column names.
 * ConfigureModelBuilder adds the composite key, lengths, numeric precision and a UTC conversion
 * for DataDate. No ToTable call is made, so the table name comes from the Table attribute alone.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("syscontrols")]

public class SysControl
{

    [Column("company")]
    public required string CompanyId { get; set; } 


    [Column("ctl")]
    public required string Control { get; set; } 


    [Column("seq")]
    public int Sequence { get; set; } 


    [Column("data_stuff")]
    public string? DataStuff { get; set; } 


    [Column("data_date")]
    public DateTime? DataDate { get; set; }


    [Column("des")]
    public string? Description { get; set; } 


    [Column("function_type")]
    public string? FunctionType { get; set; } 


    [Column("support_fl")]
    public string? SupportFl { get; set; } 


    [Column("ctl_number")]
    public decimal? ControlNumber { get; set; } 


    [Column("cert_ctl")]
    public string? CertControl { get; set; } 


    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SysControl>(entity =>
        {
            // The three parts together identify a row, so one control name can hold several rows
            // per company, told apart by Sequence.
            entity.HasKey(e => new { e.CompanyId, e.Control, e.Sequence });

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1)
                .IsRequired();

            entity.Property(e => e.Control)
                .HasColumnName("ctl")
                .HasMaxLength(20)
                .IsRequired();

            entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasColumnType("numeric(3,0)")
                .IsRequired();

            entity.Property(e => e.DataStuff)
                .HasColumnName("data_stuff")
                .HasMaxLength(50);

            // Both directions only relabel the Kind as UTC without shifting the clock value.
            // Because the date column keeps no time of day, a value of 14:30 is stored as that
            // calendar day and reads back as midnight with Kind Utc.
            entity.Property(e => e.DataDate)
                .HasColumnName("data_date")
                .HasConversion(
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
            v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
                .HasColumnType("date");

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(70);

            entity.Property(e => e.FunctionType)
                .HasColumnName("function_type")
                .HasMaxLength(1);

            entity.Property(e => e.SupportFl)
                .HasColumnName("support_fl")
                .HasMaxLength(1);

            // numeric(4,2) allows four digits with two after the point, so the largest magnitude
            // is 99.99.
            entity.Property(e => e.ControlNumber)
                .HasColumnName("ctl_number")
                .HasColumnType("numeric(4,2)");

            entity.Property(e => e.CertControl)
                .HasColumnName("cert_ctl")
                .HasMaxLength(9);
        });
    }
}
