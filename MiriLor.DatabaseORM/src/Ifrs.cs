/*
 * Maps the ifrs table for Entity Framework Core, one row per account with a title, a balance flag
 * and an xbrl value. ConfigureModelBuilder sets the key and the text lengths that the attributes
 * leave out.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("ifrs")]
public class Ifrs
{
    [Column("account")]
    public required string Account { get; set; }

    [Column("account_title")]
    public string? AccountTitle { get; set; }

    [Column("bal_fl")]
    public string? BalanceFlag { get; set; }

    [Column("xbrl")]
    public string? Xbrl { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Ifrs>(entity =>
        {
            entity.ToTable("ifrs");

            // The account string is the only key, so each account appears at most once and must be
            // given before saving.
            entity.HasKey(e => e.Account);

            entity.Property(e => e.Account).HasColumnName("account").HasMaxLength(20);
            entity.Property(e => e.AccountTitle).HasColumnName("account_title").HasMaxLength(256);
            entity.Property(e => e.BalanceFlag).HasColumnName("bal_fl").HasMaxLength(10);
            entity.Property(e => e.Xbrl).HasColumnName("xbrl").HasMaxLength(256);
        });
    }
}
