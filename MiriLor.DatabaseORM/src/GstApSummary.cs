using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the gstapsum table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("gstapsum")]
public class GstApSummary
{
    [Column("company")]
    public required string CompanyId { get; set; }

    [Column("cal_year")]
    public required string CalendarYear { get; set; }

    [Column("month")]
    public required string Month { get; set; }

    [Column("vat_321")]
    public required string Vat321 { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GstApSummary>(entity =>
        {
            entity.ToTable("gstapsum");
            entity.HasKey(e => new { e.CompanyId, e.CalendarYear, e.Month, e.Vat321 });
        });
    }
}
