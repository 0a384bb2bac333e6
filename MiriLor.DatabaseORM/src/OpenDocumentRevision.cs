/*
 * Maps one row of the opendocrev table to an EF Core entity, identified by a document folio plus a
 * revision code and linked back to its OpenDocument. ConfigureModelBuilder repeats the attribute
 * mapping through the fluent API and adds the composite key, column lengths and types, UTC
 * handling of the modification timestamp, and the relationship. It has effect only when called on
 * the ModelBuilder while the context's model is built.
 */
using System;

using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Npgsql;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("opendocrev")]
    public class OpenDocumentRevision
    {
        [Column("wfolio_opendoc")]
        public required string WfolioOpendoc { get; set; }
        /// <summary>
        /// Filled through the WfolioOpendoc foreign key; stays null unless the related document is
        /// loaded.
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

        /// <summary>
        /// Stored as numeric(10,0), so only whole numbers of up to ten digits fit, and PostgreSQL
        /// rounds away any fraction.
        /// </summary>
        [Column("file_size")]
        public decimal FileSize { get; set; }

        [Column("pages")]
        public decimal Pages { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<OpenDocumentRevision>(entity =>
            {
                entity.ToTable("opendocrev");

                // The composite key lets one folio hold several rows, one per distinct revision
                // code.
                entity.HasKey(e => new { e.WfolioOpendoc, e.Revision});

                entity.Property(e => e.WfolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);

                entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);

                entity.Property(e => e.NoteFolio602).HasColumnName("nfolio_note_602").HasMaxLength(9);

                entity.Property(e => e.Note602Text).HasColumnName("note_602_t").HasMaxLength(40);

                entity.Property(e => e.RpcMod).HasColumnName("rpc_mod").HasMaxLength(6);

                // On write, a Utc value passes through, while Local or Unspecified values go
                // through ToUniversalTime, which treats Unspecified as local. On read, values are
                // marked Utc. In a UTC+2 zone, a Local 10:00 is stored and read back as 08:00 Utc.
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

                // OpenDocument has no collection for these rows. The principal key is
                // OpenDocument.WfolioOpendoc, and NoAction means EF Core neither deletes nor nulls
                // revisions when their document is deleted.
                entity.HasOne(e => e.OpenDocument)
                .WithMany()
                .HasForeignKey(e => e.WfolioOpendoc)
                .HasPrincipalKey(c => c.WfolioOpendoc)
                .OnDelete(DeleteBehavior.NoAction);

            });
        }
    }
}
