using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the xidcert table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("xidcert")]
public class XidCert
{
    [Column("xid_seq")]
    public required int XidSequence { get; set; }

    [Column("cert")]
    public required string Certificate { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<XidCert>(entity =>
        {
            entity.ToTable("xidcert");
            entity.HasKey(e => new { e.XidSequence, e.Certificate });
        });
    }
}
