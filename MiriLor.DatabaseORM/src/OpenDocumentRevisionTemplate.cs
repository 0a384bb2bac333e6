/*
 * Gives the opendocrev_tpl table the same row shape, key and mapping rules as the revision entity,
 * but as a separate EF Core type bound to its own table. Each row is addressed by document folio
 * and revision code and can reach its OpenDocument through the same folio. ConfigureModelBuilder
 * must run during model building for the composite key, length limits, UTC timestamp conversion
 * and relationship to apply. The column attributes alone express none of these.
 */
using System;

using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Npgsql;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("opendocrev_tpl")]
    public class OpenDocumentRevisionTemplate
    {
        [Column("wfolio_opendoc")]
        public required string WfolioOpendoc { get; set; }
        /// <summary>
        /// Resolved through WfolioOpendoc. It is null until the document is loaded along with the
        /// row.
        /// </summary>
        public virtual OpenDocument? OpenDocument { get; set; }

        [Column("revision")]
        public required string Revision { get; set; }

        [Column("nfolio_note_602")]
        public string? NoteFolio602 { get; set; }

        [Column("note_602_t")]
        public string? Note602Text { get; set; }

        [Column("rpc_mod")]
        public string? RpcMod { get; set; }

        [Column("auto_u_mod_date")]
        public DateTime? AutoUModDate { get; set; }

        [Column("auto_u_mod_date_tz")]
        public string? AutoUModDateTimezone { get; set; }

        [Column("oo_version")]
        public string? OpenOfficeVersion { get; set; }

        [Column("computer")]
        public string? Computer { get; set; }

        [Column("wp")]
        public string? WordProcessor { get; set; }

        [Column("wp_version")]
        public string? WordProcessorVersion { get; set; }

        [Column("file_size")]
        public decimal FileSize { get; set; }

        /// <summary>
        /// Maps to numeric(4,0), so page counts above 9999 do not fit the column.
        /// </summary>
        [Column("pages")]
        public decimal Pages { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OpenDocumentRevisionTemplate>(entity =>
            {
                entity.ToTable("opendocrev_tpl");

                // EF Core cannot express this two-part key with attributes, so every lookup or
                // update must supply both folio and revision.
                entity.HasKey(e => new { e.WfolioOpendoc, e.Revision});

                entity.Property(e => e.WfolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);

                entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);

                entity.Property(e => e.NoteFolio602).HasColumnName("nfolio_note_602").HasMaxLength(9);

                entity.Property(e => e.Note602Text).HasColumnName("note_602_t").HasMaxLength(40);

                entity.Property(e => e.RpcMod).HasColumnName("rpc_mod").HasMaxLength(6);

                // Only values whose Kind is Utc are written unchanged; any other Kind is shifted
                // with ToUniversalTime first. Values read back get Utc Kind without any shift, so
                // the stored instant is kept.
                entity.Property(e => e.AutoUModDate)
                    .HasColumnName("auto_u_mod_date")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (DateTime.UtcNow.Kind == v.Value.Kind ? v : v.Value.ToUniversalTime()) : v,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v
                    );

                entity.Property(e => e.AutoUModDateTimezone).HasColumnName("auto_u_mod_date_tz").HasMaxLength(40);

                entity.Property(e => e.OpenOfficeVersion).HasColumnName("oo_version").HasMaxLength(3);

                entity.Property(e => e.Computer).HasColumnName("computer").HasMaxLength(20);

                entity.Property(e => e.WordProcessor).HasColumnName("wp").HasMaxLength(5);

                entity.Property(e => e.WordProcessorVersion).HasColumnName("wp_version").HasMaxLength(5);

                entity.Property(e => e.FileSize).HasColumnName("file_size").HasColumnType("numeric(10,0)");

                entity.Property(e => e.Pages).HasColumnName("pages").HasColumnType("numeric(4,0)");

                // Joins on OpenDocument's WfolioOpendoc instead of its primary key. With no
                // inverse collection and NoAction on delete, removing a document leaves these rows
                // to the database's own constraint handling.
                entity.HasOne(e => e.OpenDocument)
                .WithMany()
                .HasForeignKey(e => e.WfolioOpendoc)
                .HasPrincipalKey(c => c.WfolioOpendoc)
                .OnDelete(DeleteBehavior.NoAction);

            });
        }
    }
}
