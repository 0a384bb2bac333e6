/*
 * Maps rows of the imap_log table to ImapLog objects for Entity Framework Core. Attributes name
 * the columns, and ConfigureModelBuilder repeats that mapping while adding the key, column
 * lengths, numeric types and a UTC conversion for At. Those extra settings take effect only when
 * ConfigureModelBuilder runs on the model builder.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("imap_log")]
public class ImapLog
{
    [Column("rpc")]
    public string Rpc { get; set; } = string.Empty;

    [Column("box")]
    public string Box { get; set; } = string.Empty;

    [Column("dest")]
    public string Destination { get; set; } = string.Empty;

    [Column("msg_id")]
    public string MessageId { get; set; } = string.Empty;

    [Column("flags")]
    public string Flags { get; set; } = string.Empty;

    /// <summary>
    /// Size and Vsize are mapped below as numeric(12, 0), which holds whole numbers of up to 12
    /// digits.
    /// </summary>
    [Column("size")]
    public decimal Size { get; set; }

    [Column("vsize")]
    public decimal Vsize { get; set; }

    [Column("seq")]
    public int Sequence { get; set; }

    [Column("header_from")]
    public string HeaderFrom { get; set; } = string.Empty;

    [Column("subject")]
    public string Subject { get; set; } = string.Empty;

    [Column("did")]
    public string Did { get; set; } = string.Empty;

    [Column("at")]
    public DateTime? At { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ImapLog>(entity =>
        {
            entity.ToTable("imap_log");
            // Sequence has no key attribute, so this call is what makes it the primary key.
            entity.HasKey(e => e.Sequence);

            entity.Property(e => e.Sequence).HasColumnName("seq");
            entity.Property(e => e.Rpc).HasColumnName("rpc").HasMaxLength(256);
            entity.Property(e => e.Box).HasColumnName("box").HasMaxLength(512);
            entity.Property(e => e.Destination).HasColumnName("dest").HasMaxLength(512);
            entity.Property(e => e.MessageId).HasColumnName("msg_id").HasMaxLength(512);
            entity.Property(e => e.Size).HasColumnName("size").HasColumnType("numeric(12, 0)");
            entity.Property(e => e.Vsize).HasColumnName("vsize").HasColumnType("numeric(12, 0)");
            entity.Property(e => e.Flags).HasColumnName("flags").HasMaxLength(256);
            entity.Property(e => e.HeaderFrom).HasColumnName("header_from").HasMaxLength(128);
            entity.Property(e => e.Subject).HasColumnName("subject").HasMaxLength(512);
            entity.Property(e => e.Did).HasColumnName("did").HasMaxLength(16);
            // Null passes through both ways. On write, a value whose Kind is not Utc goes through
            // ToUniversalTime, which treats Unspecified as local time; at UTC+2, 10:00 local is
            // stored as 08:00. On read, the value is only marked Utc without shifting, so loaded
            // entities carry Utc or null.
            entity.Property(e => e.At)
                .HasColumnName("at")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? (DateTimeKind.Utc == v.Value.Kind ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);
        });
    }
}
