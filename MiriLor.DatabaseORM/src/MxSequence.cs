/*
 * Maps rows of the mxseq table for Entity Framework Core: two strings that form the key, plus a
 * status flag, a modification day and a short string. ConfigureModelBuilder sets the two-part key
 * and the column lengths. It also adds a converter that fixes the date's Kind on the way in and
 * out.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("mxseq")]
    public class MxSequence
    {
        [Column("mx_db_seq")]
        public required string MxDbSequence { get; set; }

        [Column("mxdatabase")]
        public required string MxDatabase { get; set; }

        [Column("status_fl")]
        public string? StatusFlag { get; set; }

        /// <summary>
        /// Nullable, so a row may hold no date at all; the converter below passes that case
        /// through.
        /// </summary>
        [Column("mod_date")]
        public DateTime? ModDate { get; set; }

        [Column("rpc_mod")]
        public string? RpcMod { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MxSequence>(entity =>
            {
                entity.ToTable("mxseq");
                // Each pair of these two values may appear only once; the same two column names
                // also start the three-part key of mxincrement.
                entity.HasKey(e => new { e.MxDbSequence, e.MxDatabase });

                entity.Property(e => e.MxDbSequence).HasColumnName("mx_db_seq").HasMaxLength(2);
                entity.Property(e => e.MxDatabase).HasColumnName("mxdatabase").HasMaxLength(6);
                entity.Property(e => e.StatusFlag).HasColumnName("status_fl").HasMaxLength(2);
                // The column keeps only the day. A Local or Unspecified value keeps its calendar
                // day and is marked Utc without shifting. Values read back
                // are marked Utc, so callers always get Utc-kind dates.
                entity.Property(e => e.ModDate).HasColumnName("mod_date")
                    .HasConversion(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null)
                    .HasColumnType("date");
                entity.Property(e => e.RpcMod).HasColumnName("rpc_mod").HasMaxLength(6);
            });
        }
    }
}
