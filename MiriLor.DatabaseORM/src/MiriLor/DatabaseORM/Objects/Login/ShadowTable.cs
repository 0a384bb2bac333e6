using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Login;

/// <summary>
/// A login's stored password (libnss-pgsql shadow_table). Passwd holds the bcrypt hash that
/// PasswordCredential verifies; an empty value means the account is locked.
/// </summary>
[Table("shadow_table")]
public class ShadowTable
{
    [Column("username")]
    public string Username { get; set; } = string.Empty;

    [Column("passwd")]
    public string Passwd { get; set; } = string.Empty;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ShadowTable>(entity =>
        {
            entity.ToTable("shadow_table");
            entity.HasKey(e => e.Username);

            entity.Property(e => e.Username).HasColumnName("username").HasMaxLength(64);
            entity.Property(e => e.Passwd).HasColumnName("passwd").HasMaxLength(128);
        });
    }
}
