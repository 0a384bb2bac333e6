/*
 * Maps one row of the controlobj table to an Entity Framework Core entity. Each row is identified
 * by project, object type, object id and filename together, and links back to its Project through
 * ProjectCode. The data annotations and the fluent setup in ConfigureModelBuilder give the same
 * table and column names. The fluent setup also adds the key, string lengths, date-only columns
 * with UTC handling, and the relationship, so it must be applied to the ModelBuilder before the
 * mapping is complete.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract {
    /// <summary>
    /// EF Core lets the fluent calls in ConfigureModelBuilder override these attributes, so
    /// renaming a table or column in only one place leaves the two out of step, and the fluent name
    /// is the one used.
    /// </summary>
    [Table("controlobj")]
    public class ControlledObject {
        /// <summary>
        /// ProjectCode is both the first part of the key and the foreign key to Project; required
        /// forces every object initializer to set it, and the fluent setup limits it to 7
        /// characters.
        /// </summary>
        [Column("proj")]
        public required string ProjectCode { get; set; }
        /// <summary>
        /// The null-forgiving default only silences the nullable warning: the navigation stays null
        /// until EF loads it, for example through Include, or on first access if lazy-loading
        /// proxies are in use, which virtual permits.
        /// </summary>
        public virtual Project Project { get; set; } = null!;
        /// <summary>
        /// ObjectType is a key part limited to 3 characters; because the key has four parts, the
        /// same ObjectId may appear again under another type, project or filename.
        /// </summary>
        [Column("type_433")]
        public required string ObjectType { get; set; }
        [Column("obj_id")]
        public required string ObjectId { get; set; }
        /// <summary>
        /// The filename is part of the key, and EF Core refuses to change a key property on a
        /// tracked entity, so renaming a file means removing the row and adding a new one.
        /// </summary>
        [Column("obj_filename")]
        public required string ObjectFilename { get; set; }
        [Column("des")]
        public string? Description { get; set; }
        [Column("location")]
        public string? Location { get; set; }
        [Column("type_432")]
        public string? PhysicalFormat { get; set; }
        /// <summary>
        /// FileSize is text of up to 20 characters, so sorting or adding sizes needs parsing first;
        /// as strings, "9" sorts after "10".
        /// </summary>
        [Column("file_size")]
        public string? FileSize { get; set; }
        [Column("nfolio_note_723")]
        public string? FolioNoteNumber { get; set; }
        [Column("note_723_t")]
        public string? FolioNote { get; set; }
        /// <summary>
        /// The three RPC fields are plain 6-character strings with no relationship configured, so
        /// the mapping does not check them against any other table.
        /// </summary>
        [Column("rpc_maintainer")]
        public string? MaintainerRpc { get; set; }
        [Column("rpc_approver")]
        public string? ApproverRpc { get; set; }
        [Column("rpc_creator")]
        public string? CreatorRpc { get; set; }
        [Column("create_date")]
        public DateTime? CreateDate { get; set; }
        /// <summary>
        /// Nine numbered status slots follow, each a revision of up to 4 characters and a date.
        /// Nothing in the mapping ties a revision to its date or requires the slots to be filled in
        /// order.
        /// </summary>
        [Column("status_431_1_rev")]
        public string? Status1Revision { get; set; }
        [Column("status_431_1_date")]
        public DateTime? Status1Date { get; set; }
        [Column("status_431_2_rev")]
        public string? Status2Revision { get; set; }
        [Column("status_431_2_date")]
        public DateTime? Status2Date { get; set; }
        [Column("status_431_3_rev")]
        public string? Status3Revision { get; set; }
        [Column("status_431_3_date")]
        public DateTime? Status3Date { get; set; }
        [Column("status_431_4_rev")]
        public string? Status4Revision { get; set; }
        [Column("status_431_4_date")]
        public DateTime? Status4Date { get; set; }
        [Column("status_431_5_rev")]
        public string? Status5Revision { get; set; }
        [Column("status_431_5_date")]
        public DateTime? Status5Date { get; set; }
        [Column("status_431_6_rev")]
        public string? Status6Revision { get; set; }
        [Column("status_431_6_date")]
        public DateTime? Status6Date { get; set; }
        [Column("status_431_7_rev")]
        public string? Status7Revision { get; set; }
        [Column("status_431_7_date")]
        public DateTime? Status7Date { get; set; }
        [Column("status_431_8_rev")]
        public string? Status8Revision { get; set; }
        [Column("status_431_8_date")]
        public DateTime? Status8Date { get; set; }
        [Column("status_431_9_rev")]
        public string? Status9Revision { get; set; }
        [Column("status_431_9_date")]
        public DateTime? Status9Date { get; set; }
        /// <summary>
        /// The settings take effect only when this is called with the ModelBuilder while the
        /// context builds its model; calling it again reapplies the same values to the same entity.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder) {
            modelBuilder.Entity<ControlledObject>(entity => {
                entity.ToTable("controlobj");
                // The order of the four properties sets the order of the primary key columns; all
                // four are non-nullable strings, so no key part can be null.
                entity.HasKey(e => new {
                    e.ProjectCode,
                    e.ObjectType,
                    e.ObjectId,
                    e.ObjectFilename
                });

                // HasMaxLength shapes the column type and is not checked by EF Core when saving,
                // so an over-long value, such as an 8-character project code, is left to the
                // database to reject.
                entity.Property(e => e.ProjectCode)
                    .HasColumnName("proj")
                    .HasMaxLength(7);
                entity.Property(e => e.ObjectType)
                    .HasColumnName("type_433")
                    .HasMaxLength(3);
                entity.Property(e => e.ObjectId)
                    .HasColumnName("obj_id")
                    .HasMaxLength(8);
                entity.Property(e => e.ObjectFilename)
                    .HasColumnName("obj_filename")
                    .HasMaxLength(256);
                entity.Property(e => e.Description)
                    .HasColumnName("des")
                    .HasMaxLength(40);
                entity.Property(e => e.Location)
                    .HasColumnName("location")
                    .HasMaxLength(256);
                entity.Property(e => e.PhysicalFormat)
                    .HasColumnName("type_432")
                    .HasMaxLength(2);
                entity.Property(e => e.FileSize)
                    .HasColumnName("file_size")
                    .HasMaxLength(20);
                entity.Property(e => e.FolioNoteNumber)
                    .HasColumnName("nfolio_note_723")
                    .HasMaxLength(9);
                entity.Property(e => e.FolioNote)
                    .HasColumnName("note_723_t")
                    .HasMaxLength(40);
                entity.Property(e => e.MaintainerRpc)
                    .HasColumnName("rpc_maintainer")
                    .HasMaxLength(6);
                entity.Property(e => e.ApproverRpc)
                    .HasColumnName("rpc_approver")
                    .HasMaxLength(6);
                entity.Property(e => e.CreatorRpc)
                    .HasColumnName("rpc_creator")
                    .HasMaxLength(6);
                // The column type is date, so the time of day is dropped on save. A local or
                // unspecified value is only marked as UTC, not shifted, so its calendar day is kept.
                entity.Property(e => e.CreateDate)
                    .HasColumnName("create_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                // Revisions are capped at 4 characters: "A" or "0012" fit, a 5-character value
                // does not.
                entity.Property(e => e.Status1Revision)
                    .HasColumnName("status_431_1_rev")
                    .HasMaxLength(4);
                // Same UTC date marking as CreateDate; every status date repeats it, so a
                // change to the rule must be made in all nine plus CreateDate.
                entity.Property(e => e.Status1Date)
                    .HasColumnName("status_431_1_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status2Revision)
                    .HasColumnName("status_431_2_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status2Date)
                    .HasColumnName("status_431_2_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status3Revision)
                    .HasColumnName("status_431_3_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status3Date)
                    .HasColumnName("status_431_3_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status4Revision)
                    .HasColumnName("status_431_4_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status4Date)
                    .HasColumnName("status_431_4_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status5Revision)
                    .HasColumnName("status_431_5_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status5Date)
                    .HasColumnName("status_431_5_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status6Revision)
                    .HasColumnName("status_431_6_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status6Date)
                    .HasColumnName("status_431_6_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status7Revision)
                    .HasColumnName("status_431_7_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status7Date)
                    .HasColumnName("status_431_7_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status8Revision)
                    .HasColumnName("status_431_8_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status8Date)
                    .HasColumnName("status_431_8_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );
                entity.Property(e => e.Status9Revision)
                    .HasColumnName("status_431_9_rev")
                    .HasMaxLength(4);
                entity.Property(e => e.Status9Date)
                    .HasColumnName("status_431_9_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null, // DateTime → Npgsql: always store as UTC
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : v            // Npgsql → DateTime: always read as UTC
                    );

                // WithMany() adds no collection to Project. HasPrincipalKey joins on
                // Project.ProjectCode, which EF treats as an alternate key if it is not Project's
                // primary key, so its values must be unique. NoAction means deleting a project
                // does not remove its controlled objects; they must be removed first, or the
                // foreign key blocks the delete.
                entity.HasOne(d => d.Project)
                    .WithMany()
                    .HasForeignKey(d => d.ProjectCode)
                    .HasPrincipalKey(p => p.ProjectCode)
                    .OnDelete(DeleteBehavior.NoAction);
            });
        }
    }
}
