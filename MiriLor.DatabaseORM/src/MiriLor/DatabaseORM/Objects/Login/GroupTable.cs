using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Login;

/// <summary>
/// A login group (libnss-pgsql group_table). Only UserGroup refers to it, so only its key is mapped.
/// </summary>
[Table("group_table")]
public class GroupTable
{
    [Column("gid")]
    public int Gid { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<GroupTable>(entity =>
        {
            entity.ToTable("group_table");
            entity.HasKey(e => e.Gid);
        });
    }
}
