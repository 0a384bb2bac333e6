/*
 * Maps an SMS log row to the cdb_smslog table for Entity Framework Core. The attributes give
 * column names, and ConfigureModelBuilder adds what they cannot express: the composite key, length
 * limits, database-generated sequence numbers and UTC conversion of timestamps. The settings take
 * effect only when a context calls ConfigureModelBuilder while it builds its model.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Common;

/// <summary>
/// The table and column names here are repeated in ConfigureModelBuilder, so a rename must be made
/// in both places to keep them in step.
/// </summary>
[Table("cdb_smslog")]
public class CdbSmsLog
{
    /// <summary>
    /// Message send-to identifier
    /// </summary>
    [Column("rpc_to")]
    public required string RpcToId { get; set; }

    /// <summary>
    /// Date/time that message was saved
    /// </summary>
    [Column("auto_i_action_date")]
    public DateTime AutoIActionDate { get; set; }

    /// <summary>
    /// Sequence Number
    /// </summary>
    [Column("seq")]
    public int Sequence { get; set; }

    /// <summary>
    /// Free text kept beside AutoIActionDate, up to 40 characters; nothing in this class derives it
    /// from the date.
    /// </summary>
    [Column("auto_i_action_date_tz")]
    public string? AutoIActionDateTz { get; set; }

    /// <summary>
    /// Communications database default
    /// </summary>
    [Column("database")]
    public string? Database { get; set; }

    /// <summary>
    /// Message sender pager id
    /// </summary>
    [Column("rpc_from")]
    public string? RpcFromId { get; set; }

    /// <summary>
    /// Program that generated the message
    /// </summary>
    [Column("prog")]
    public string? Program { get; set; }

    /// <summary>
    /// Issue name
    /// </summary>
    [Column("issue")]
    public string? Issue { get; set; }

    /// <summary>
    /// Scheduled timing
    /// </summary>
    [Column("timing_781")]
    public string? Timing781 { get; set; }

    /// <summary>
    /// 160-char message text, part 1
    /// </summary>
    [Column("message_a")]
    public string? MessageA { get; set; }

    /// <summary>
    /// 160-char message text, part 2
    /// </summary>
    [Column("message_b")]
    public string? MessageB { get; set; }

    /// <summary>
    /// Additional remarks (internal use)
    /// </summary>
    [Column("message_remark")]
    public string? MessageRemark { get; set; }

    /// <summary>
    /// How the message was delivered
    /// </summary>
    [Column("delivery_method")]
    public string? DeliveryMethod { get; set; }

    /// <summary>
    /// Stays null when no value is set; a null is stored and read back as null.
    /// </summary>
    [Column("auto_u_sent_date")]
    public DateTime? AutoUSentDate { get; set; }

    [Column("auto_u_sent_date_tz")]
    public string? AutoUSentDateTz { get; set; }

    /// <summary>
    /// Message status
    /// </summary>
    [Column("message_status")]
    public string? MessageStatus { get; set; }

    /// <summary>
    /// Registers the entity's key, column types, lengths and value conversions on the given model
    /// builder.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<CdbSmsLog>(entity =>
        {
            entity.ToTable("cdb_smslog");
            // No single column identifies a row. Two rows with the same recipient and timestamp
            // stay distinct because their seq values differ.
            entity.HasKey(e => new { e.RpcToId, e.AutoIActionDate, e.Sequence });

            entity.Property(e => e.RpcToId)
                .HasColumnName("rpc_to")
                .HasMaxLength(6);

            // Values whose Kind is Local or Unspecified pass through ToUniversalTime, which treats
            // Unspecified as local time. For example, 10:00 local at UTC+2 is stored as 08:00. On
            // read, Kind is set to Utc without shifting the value.
            entity.Property(e => e.AutoIActionDate)
                .HasColumnName("auto_i_action_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.Kind == DateTimeKind.Utc ? v : v.ToUniversalTime(),
                    v => DateTime.SpecifyKind(v, DateTimeKind.Utc));

            // The database assigns this number on insert, so EF treats a Sequence left at 0 as
            // unset and does not send it.
            entity.Property(e => e.Sequence)
                .HasColumnName("seq")
                .HasColumnType("serial")
                .ValueGeneratedOnAdd();

            entity.Property(e => e.AutoIActionDateTz)
                .HasColumnName("auto_i_action_date_tz")
                .HasMaxLength(40);

            entity.Property(e => e.Database)
                .HasColumnName("database")
                .HasMaxLength(1);

            entity.Property(e => e.RpcFromId)
                .HasColumnName("rpc_from")
                .HasMaxLength(6);

            entity.Property(e => e.Program)
                .HasColumnName("prog")
                .HasMaxLength(6);

            entity.Property(e => e.Issue)
                .HasColumnName("issue")
                .HasMaxLength(7);

            entity.Property(e => e.Timing781)
                .HasColumnName("timing_781")
                .HasMaxLength(2);

            // MessageA and MessageB each hold up to 160 characters, so a text split across both
            // can be up to 320 characters long.
            entity.Property(e => e.MessageA)
                .HasColumnName("message_a")
                .HasMaxLength(160);

            entity.Property(e => e.MessageB)
                .HasColumnName("message_b")
                .HasMaxLength(160);

            entity.Property(e => e.MessageRemark)
                .HasColumnName("message_remark")
                .HasMaxLength(800);

            entity.Property(e => e.DeliveryMethod)
                .HasColumnName("delivery_method")
                .HasMaxLength(1);

            // Follows the same UTC rule as AutoIActionDate, with null passed through unchanged in
            // both directions.
            entity.Property(e => e.AutoUSentDate)
                .HasColumnName("auto_u_sent_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);


            entity.Property(e => e.AutoUSentDateTz)
                .HasColumnName("auto_u_sent_date_tz")
                .HasMaxLength(40);

            entity.Property(e => e.MessageStatus)
                .HasColumnName("message_status")
                .HasMaxLength(1);
        });
    }
}
