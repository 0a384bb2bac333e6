/*
 * Maps the email_aliases table, pairing each name with one alias string.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("email_aliases")]
    public class EmailAlias
    {
        [Column("name")]
        public string Name { get; set; } = string.Empty;

        [Column("email_alias")]
        public string EmailAliasValue { get; set; } = string.Empty;

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<EmailAlias>(entity =>
            {
                entity.ToTable("email_aliases");
                // Name alone is the key, so a second alias for the same name cannot be added as a
                // new row; the existing row's value has to be updated instead.
                entity.HasKey(e => e.Name);

                entity.Property(e => e.Name).HasColumnName("name").HasMaxLength(556);
                entity.Property(e => e.EmailAliasValue).HasColumnName("email_alias").HasMaxLength(55);
            });
        }
    }
}
