/*
 * Maps rows of the orgaccess table, each tying an organisation to an organisation type, a company
 * and a profit centre. ConfigureModelBuilder must run during model building to set the four-part
 * key, the column lengths and the link to Organisation.
 */
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [System.ComponentModel.DataAnnotations.Schema.Table("orgaccess")]
    public class OrgAccess
    {
        [System.ComponentModel.DataAnnotations.Schema.Column("org")]
        public required string OrgId { get; set; }
        public virtual Organisation Organisation { get; set; } = null!;

        [System.ComponentModel.DataAnnotations.Schema.Column("org_type")]
        public required string OrgType { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("company")]
        public required string CompanyId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("pc")]
        public required string ProfitCentreId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column("status_239")]
        public string? Status239 { get; set; }

        /// <summary>
        /// Configures entity mapping for OrgAccess, specifying table name, keys, column names, maximum lengths, and foreign key relationships.
        /// </summary>
        /// <param name="modelBuilder"></param>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {

            // All four identifying columns form the key, so one organisation can have several rows
            // that differ only in type, company or profit centre.
            modelBuilder.Entity<OrgAccess>(entity =>
            {
                // Setting Table Name
                entity.ToTable("orgaccess");

                // Composite key
                entity.HasKey(e => new { e.OrgId, e.OrgType, e.CompanyId, e.ProfitCentreId });

                // Columns setter
                entity.Property(e => e.OrgId)
                    .HasColumnName("org")
                    .HasMaxLength(6);
                // Organisation type, company and profit centre are each limited to a single
                // character.
                entity.Property(e => e.OrgType)
                    .HasColumnName("org_type")
                    .HasMaxLength(1);
                entity.Property(e => e.CompanyId)
                    .HasColumnName("company")
                    .HasMaxLength(1);
                entity.Property(e => e.ProfitCentreId)
                    .HasColumnName("pc")
                    .HasMaxLength(1);
                entity.Property(e => e.Status239)
                    .HasColumnName("status_239")
                    .HasMaxLength(1);

                // The foreign key OrgId points at Organisation.Id, and Organisation has no
                // collection pointing back. With NoAction, the database constraint decides what
                // happens when an organisation that still has rows here is deleted.
                entity.HasOne(d => d.Organisation)
                    .WithMany()
                    .HasForeignKey(d => d.OrgId)
                    .HasPrincipalKey(p => p.Id)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}
