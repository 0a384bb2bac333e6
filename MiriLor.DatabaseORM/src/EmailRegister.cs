/*
 * Maps each row of the email_reg table to an EmailRegister holding one message's headers, dates
 * and filing state, identified by message id, project and folder together, so one message can
 * appear once per project and folder. ConfigureModelBuilder sets that key, the column lengths and
 * a value converter on every date property. The converters differ on write: sent_date keeps only
 * the day, the other date-typed columns pass their clock time through, and the timestamp columns
 * shift non-Utc values to UTC. On read, all of them hand back values marked Utc.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("email_reg")]
    public class EmailRegister
    {
        [Column("msg_id")]
        public required string MessageId { get; set; }
        [Column("proj")]
        public required string ProjectId { get; set; }
        [Column("folder")]
        public required string Folder { get; set; }
        [Column("header_from")]
        public string? HeaderFrom { get; set; }
        [Column("header_to")]
        public string? HeaderTo { get; set; }
        [Column("subject")]
        public string? Subject { get; set; }
        [Column("x_original_to")]
        public string? XOriginalTo { get; set; }
        [Column("delivered_to")]
        public string? DeliveredTo { get; set; }
        /// <summary>
        /// Stored through a converter that drops the time of day and marks the result Utc without
        /// shifting it, so 23:30 Local keeps its own calendar day rather than the UTC one.
        /// </summary>
        [Column("sent_date")]
        public DateTime? SentDate { get; set; }
        [Column("sent_stamp")]
        public DateTime? SentStamp { get; set; }
        [Column("sent_date_zendaza")]
        public DateTime? SentDateZendaza { get; set; }
        [Column("sent_time_zendaza")]
        public DateTime? SentTimeZendaza { get; set; }
        [Column("received_date")]
        public DateTime? ReceivedDate { get; set; }
        [Column("received_stamp")]
        public DateTime? ReceivedStamp { get; set; }
        [Column("received_date_zendaza")]
        public DateTime? ReceivedDateZendaza { get; set; }
        [Column("received_time_zendaza")]
        public DateTime? ReceivedTimeZendaza { get; set; }
        [Column("rpc_to")]
        public string? RpcTo { get; set; }
        /// <summary>
        /// Unlike the other optional texts this is non-nullable and starts as an empty string, so a
        /// new row writes a value rather than null unless it is set.
        /// </summary>
        [Column("del_fl")]
        public string DeletedFlag { get; set; } = string.Empty;
        [Column("filed")]
        public DateTime? Filed { get; set; }

        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<EmailRegister>(entity =>
            {
                entity.ToTable("email_reg");
                // A message id alone is not unique here; the same id under another project or
                // folder is a separate row.
                entity.HasKey(e => new { e.MessageId, e.ProjectId, e.Folder });

                entity.Property(e => e.MessageId).HasColumnName("msg_id").HasMaxLength(512);
                entity.Property(e => e.ProjectId).HasColumnName("proj").HasMaxLength(7);
                entity.Property(e => e.Folder).HasColumnName("folder").HasMaxLength(128);
                entity.Property(e => e.HeaderFrom).HasColumnName("header_from").HasMaxLength(128);
                entity.Property(e => e.HeaderTo).HasColumnName("header_to").HasMaxLength(128);
                entity.Property(e => e.Subject).HasColumnName("subject").HasMaxLength(512);
                entity.Property(e => e.XOriginalTo).HasColumnName("x_original_to").HasMaxLength(128);
                entity.Property(e => e.DeliveredTo).HasColumnName("delivered_to").HasMaxLength(128);
                // Every date column here other than sent_date uses the same two-way conversion: on
                // write, a value whose Kind is not Utc is marked Utc without shifting its clock,
                // and on read the value is marked Utc. sent_date keeps the calendar day as given.
                entity.Property(e => e.SentDate)
                    .HasColumnName("sent_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // On write a Utc value passes unchanged and any other Kind goes through
                // ToUniversalTime, which treats Unspecified as local time: on a machine at UTC+2,
                // 10:00 Local or Unspecified is stored as 08:00 UTC. Read values are only marked
                // Utc, not shifted.
                entity.Property(e => e.SentStamp)
                    .HasColumnName("sent_stamp")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // A non-Utc value is relabelled Utc with its clock unchanged, and unlike sent_date
                // the time of day is not cut off before it reaches the date column.
                entity.Property(e => e.SentDateZendaza)
                    .HasColumnName("sent_date_zendaza")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Same write and read handling as sent_stamp, so the stored instant depends on the
                // machine's time zone when the value's Kind is not Utc.
                entity.Property(e => e.SentTimeZendaza)
                    .HasColumnName("sent_time_zendaza")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Converted like sent_date_zendaza: relabelled, not shifted, so 23:30 Local stays
                // on its own day.
                entity.Property(e => e.ReceivedDate)
                    .HasColumnName("received_date")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Same conversion as sent_stamp.
                entity.Property(e => e.ReceivedStamp)
                    .HasColumnName("received_stamp")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                entity.Property(e => e.ReceivedDateZendaza)
                    .HasColumnName("received_date_zendaza")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // Same as sent_stamp; reading back gives the UTC instant, so a value written as
                // 10:00 Local at UTC+2 returns as 08:00 marked Utc.
                entity.Property(e => e.ReceivedTimeZendaza)
                    .HasColumnName("received_time_zendaza")
                    .HasColumnType("timestamp with time zone")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
                // rpc_to is limited to 6 characters in the model; like the other lengths, it is
                // not checked by EF Core before saving.
                entity.Property(e => e.RpcTo).HasColumnName("rpc_to").HasMaxLength(6);
                entity.Property(e => e.DeletedFlag).HasColumnName("del_fl").HasMaxLength(1);
                // The filed date is handled like the received dates, so only its calendar day
                // as given is stored.
                entity.Property(e => e.Filed)
                    .HasColumnName("filed")
                    .HasColumnType("date")
                    .HasConversion(
                        v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
            });
        }
    }
}
