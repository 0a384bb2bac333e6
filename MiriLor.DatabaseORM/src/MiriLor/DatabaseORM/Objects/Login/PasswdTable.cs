using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Login;

/// <summary>
/// A login account (libnss-pgsql passwd_table). Only UserGroup refers to it, so only its key is mapped.
/// </summary>
[Table("passwd_table")]
public class PasswdTable
{
    [Column("uid")]
    public int Uid { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PasswdTable>(entity =>
        {
            entity.ToTable("passwd_table");
            entity.HasKey(e => e.Uid);
        });
    }
}
