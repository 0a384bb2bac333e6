/*
 * Maps the ato_parameters table, single decimal values named by a control string under a number,
 * start date and scale, through Entity Framework Core. ConfigureModelBuilder sets the four-part
 * key, the column lengths and types, and the same UTC date conversion that the AtoNat mapping
 * uses.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ato_parameters")]
public class AtoParameter
{
    [Column("nat_number")]
    public required string NatNumber { get; set; }
    
    [Column("start_date")]
    public required DateTime StartDate { get; set; }
    
    [Column("scale")]
    public required string Scale { get; set; }
    
    [Column("ctl")]
    public required string Control { get; set; }
    
    [Column("field_value")]
    public decimal FieldValue { get; set; }
    
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AtoParameter>(entity =>
        {
            entity.ToTable("ato_parameters");
            // Control is part of the key, so each number, date and scale may hold one value per
            // distinct control name of up to 30 characters.
            entity.HasKey(e => new { e.NatNumber, e.StartDate, e.Scale, e.Control });

            entity.Property(e => e.NatNumber).HasColumnName("nat_number").HasMaxLength(6);
            // Same date handling as the scale rows: marked UTC on write without shifting, kind
            // restored to UTC on read, time of day lost.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasConversion<DateTime>(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                .HasColumnType("date");
            entity.Property(e => e.Scale).HasColumnName("scale").HasMaxLength(3);
            entity.Property(e => e.Control).HasColumnName("ctl").HasMaxLength(30);
            // Five decimal places here, one more than the AtoNat parameters; 0.123456 is stored as
            // 0.12346.
            entity.Property(e => e.FieldValue).HasColumnName("field_value").HasColumnType("numeric(20,5)");
        });
    }
}
