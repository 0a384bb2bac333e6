/*
 * Maps the ato_nat table, rows of two decimal parameters keyed by number, start date, scale and
 * cutoff, through Entity Framework Core. ConfigureModelBuilder sets the four-part key, the lengths
 * and numeric types, and converts StartDate so Npgsql receives a UTC-kind date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ato_nat")]
public class AtoNat
{
    [Column("nat_number")]
    public required string NatNumber { get; set; }
    
    [Column("start_date")]
    public required DateTime StartDate { get; set; }
    
    [Column("scale")]
    public required string Scale { get; set; }
    
    [Column("cutoff")]
    public required long Cutoff { get; set; }
    
    [Column("a")]
    public decimal ParameterA { get; set; }
    
    [Column("b")]
    public decimal ParameterB { get; set; }
    
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AtoNat>(entity =>
        {
            entity.ToTable("ato_nat");
            // All four columns form the key, so one number, date and scale can hold several rows
            // that differ only by cutoff; EF won't let key values change on a tracked object, so a
            // changed cutoff means deleting and adding a row.
            entity.HasKey(e => new { e.NatNumber, e.StartDate, e.Scale, e.Cutoff });

            entity.Property(e => e.NatNumber).HasColumnName("nat_number").HasMaxLength(6);
            // Stored as a date, so any time of day is dropped; values keep their calendar date and
            // are marked UTC on the way in and on the way out, as Npgsql expects UTC kinds.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasConversion<DateTime>(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc))
                .HasColumnType("date");
            entity.Property(e => e.Scale).HasColumnName("scale").HasMaxLength(3);
            // numeric(10,0) keeps whole numbers of up to ten digits.
            entity.Property(e => e.Cutoff).HasColumnName("cutoff").HasColumnType("numeric(10,0)");
            // Four decimal places are kept; 1.23456 is stored as 1.2346.
            entity.Property(e => e.ParameterA).HasColumnName("a").HasColumnType("numeric(20,4)");
            entity.Property(e => e.ParameterB).HasColumnName("b").HasColumnType("numeric(20,4)");
        });
    }
}
