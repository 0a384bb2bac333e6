/*
 * Maps rows of paytaxother, each holding one decimal value under a key of start date, scale and
 * the ctl text of up to 30 characters. ConfigureModelBuilder sets the three-part key and fixes the
 * column sizes. It also converts the date so that it is marked UTC both when written and when
 * read.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paytaxother")]
public class PayTaxOther
{
    //  start_date |           date           |           |          |      key
    //  scale      |           text           |           |          |      key
    //  ctl        |           text           |           |          |      key
    //  field_value|           numeric(20, 4) |           |          |
    [Column("start_date")]
    public required DateTime StartDate { get; set; }
    /// <summary>
    /// StartDate and Scale match PayTaxMain in length and date handling, but no relationship
    /// between the two tables is configured.
    /// </summary>
    [Column("scale")]
    public required string Scale { get; set; }
    [Column("ctl")]
    public required string Ctl { get; set; }
    /// <summary>
    /// It is not required, so if never set it is saved as 0, and it is held with four decimal
    /// places.
    /// </summary>
    [Column("field_value")]
    public decimal FieldValue { get; set; }  

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayTaxOther>(entity =>
        {
            entity.ToTable("paytaxother");

            // A row is looked up by all three parts, and Find takes them in this order: start
            // date, scale, ctl.
            entity.HasKey(e => new
            {
                e.StartDate,
                e.Scale,
                e.Ctl
            });

            // Non-UTC values keep their calendar date and are marked UTC before the date is
            // stored, and values read back are marked UTC.
            entity.Property(e => e.StartDate)
                .HasColumnName("start_date")
                .HasColumnType("date")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : DateTime.SpecifyKind(v, DateTimeKind.Utc),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));
            entity.Property(e => e.Scale)
                .HasColumnName("scale")
                .HasMaxLength(3);
            entity.Property(e => e.Ctl)
                .HasColumnName("ctl")
                .HasMaxLength(30);
            entity.Property(e => e.FieldValue)
                .HasColumnName("field_value")
                .HasColumnType("numeric(20,4)");        });
    }

}
