using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// Row of the uniclass_u table. Nothing outside the context reads it, so only its key is mapped.
/// </summary>
[Table("uniclass_u")]
public class UserUniclass
{
    [Column("uniclass2_code")]
    public required string Uniclass2Code { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserUniclass>(entity =>
        {
            entity.ToTable("uniclass_u");
            entity.HasKey(e => e.Uniclass2Code);
        });
    }
}
