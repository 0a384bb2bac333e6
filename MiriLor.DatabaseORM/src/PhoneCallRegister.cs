/*
 * Maps the phcr table to an entity keyed by a string id, holding call times, parties, follow-up
 * fields and several nine-character references. The static method sets the column widths and adds
 * two non-unique indexes. It gives every timestamp the same conversion, so values are stored as
 * UTC in a time-zone-aware column and returned as local time.
 */
namespace MiriLor.DatabaseORM.Objects.Contract;

using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

[Table("phcr")]
public class PhoneCallRegister
{
    /// <summary>
    /// The id is the whole key, up to 128 characters. The required modifier only forces it to be
    /// set in object initializers, so code that builds the object another way must still assign it
    /// before the row is added.
    /// </summary>
    [Column("phcr_id")]
    public required string PhcrId { get; set; }

    /// <summary>
    /// An unset timestamp maps to NULL, and the converters pass null through unchanged in both
    /// directions.
    /// </summary>
    [Column("start_time")]
    public DateTime? StartTime { get; set; }

    [Column("stop_time")]
    public DateTime? StopTime { get; set; }

    [Column("direction")]
    public string Direction { get; set; } = null!;

    [Column("transfer_fl")]
    public string TransferFlag { get; set; } = null!;

    [Column("extension")]
    public string Extension { get; set; } = null!;

    [Column("rpc_inhouse")]
    public string RpcInhouse { get; set; } = null!;

    [Column("number_other_party")]
    public string NumberOtherParty { get; set; } = null!;

    [Column("who_other_party")]
    public string WhoOtherParty { get; set; } = null!;

    [Column("ufolio_incoming")]
    public string UfolioIncoming { get; set; } = null!;

    [Column("call_type_673")]
    public string CallType673 { get; set; } = null!;

    [Column("chargable_675")]
    public string Chargable675 { get; set; } = null!;

    [Column("followup_674")]
    public string Followup674 { get; set; } = null!;

    /// <summary>
    /// Like the other three timestamps, this one is configured with its own copy of the conversion
    /// lambdas. A change to time handling must therefore be made in all four places to keep the
    /// columns consistent.
    /// </summary>
    [Column("followup_time")]
    public DateTime? FollowupTime { get; set; }

    [Column("followup_rpc")]
    public string FollowupRpc { get; set; } = null!;

    [Column("vfolio_arrecv")]
    public string VfolioArrecv { get; set; } = null!;

    [Column("ord")]
    public string Ord { get; set; } = null!;

    [Column("rfolio_risk2do")]
    public string RfolioRisk2do { get; set; } = null!;

    [Column("nfolio_note_615")]
    public string NfolioNote615 { get; set; } = null!;

    [Column("note_615_t")]
    public string Note615T { get; set; } = null!;

    [Column("voice_file")]
    public string VoiceFile { get; set; } = null!;

    [Column("answer_time")]
    public DateTime? AnswerTime { get; set; }

    [Column("caller_id_name")]
    public string CallerIdName { get; set; } = null!;

    [Column("proj")]
    public string ProjectCode { get; set; } = null!;

    [Column("alloc")]
    public string AllocationCode { get; set; } = null!;

    [Column("leg")]
    public string Leg { get; set; } = null!;

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PhoneCallRegister>(entity =>
        {
            entity.ToTable("phcr");

            entity.HasKey(e => e.PhcrId);

            entity.Property(e => e.PhcrId).HasColumnName("phcr_id").HasMaxLength(128);

            // On write, the value is converted to UTC, and an Unspecified kind is treated as local
            // time by ToUniversalTime. On read, the stored instant is converted to local time.
            entity.Property(e => e.StartTime)
                .HasColumnName("start_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.ToUniversalTime() : null,
                    v => v.HasValue ? v.Value.ToLocalTime() : v);

            // Uses the same conversion as the start time, so both ends of a call are compared in
            // the same kind.
            entity.Property(e => e.StopTime)
                .HasColumnName("stop_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.ToUniversalTime() : null,
                    v => v.HasValue ? v.Value.ToLocalTime() : v);

            // These are single-character codes. The width is the only constraint set here, so the
            // model accepts any one-character value.
            entity.Property(e => e.Direction).HasColumnName("direction").HasMaxLength(1);
            entity.Property(e => e.TransferFlag).HasColumnName("transfer_fl").HasMaxLength(1);
            entity.Property(e => e.Extension).HasColumnName("extension").HasMaxLength(16);
            entity.Property(e => e.RpcInhouse).HasColumnName("rpc_inhouse").HasMaxLength(6);
            entity.Property(e => e.NumberOtherParty).HasColumnName("number_other_party").HasMaxLength(16);
            entity.Property(e => e.WhoOtherParty).HasColumnName("who_other_party").HasMaxLength(6);
            // The reference columns ufolio_incoming, vfolio_arrecv, rfolio_risk2do and
            // nfolio_note_615 are all nine characters wide.
            entity.Property(e => e.UfolioIncoming).HasColumnName("ufolio_incoming").HasMaxLength(9);
            entity.Property(e => e.CallType673).HasColumnName("call_type_673").HasMaxLength(3);
            entity.Property(e => e.Chargable675).HasColumnName("chargable_675").HasMaxLength(1);
            entity.Property(e => e.Followup674).HasColumnName("followup_674").HasMaxLength(1);

            // The follow-up time takes the same round trip. For example, on a machine at UTC+10, a
            // Local 09:00 is written as 23:00 UTC the previous day, while a Utc value is written
            // unchanged. On read, that 23:00 UTC comes back as Local 09:00 only while the
            // machine's zone stays the same.
            entity.Property(e => e.FollowupTime)
                .HasColumnName("followup_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.ToUniversalTime() : null,
                    v => v.HasValue ? v.Value.ToLocalTime() : v);

            entity.Property(e => e.FollowupRpc).HasColumnName("followup_rpc").HasMaxLength(6);
            entity.Property(e => e.VfolioArrecv).HasColumnName("vfolio_arrecv").HasMaxLength(9);
            entity.Property(e => e.Ord).HasColumnName("ord").HasMaxLength(8);
            entity.Property(e => e.RfolioRisk2do).HasColumnName("rfolio_risk2do").HasMaxLength(9);
            entity.Property(e => e.NfolioNote615).HasColumnName("nfolio_note_615").HasMaxLength(9);
            entity.Property(e => e.Note615T).HasColumnName("note_615_t").HasMaxLength(40);
            // At 400 characters, the voice file column is the widest text column of this entity.
            entity.Property(e => e.VoiceFile).HasColumnName("voice_file").HasMaxLength(400);

            // The answer time follows the same conversion as the other timestamps.
            entity.Property(e => e.AnswerTime)
                .HasColumnName("answer_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion<DateTime?>(
                    v => v.HasValue ? v.Value.ToUniversalTime() : null,
                    v => v.HasValue ? v.Value.ToLocalTime() : v);

            entity.Property(e => e.CallerIdName).HasColumnName("caller_id_name").HasMaxLength(40);
            // The project and allocation widths, seven and four characters, match the proj,
            // alloc_pl and alloc_proj widths in the pcpltable mapping, so codes copied between the
            // two fit.
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.AllocationCode).HasColumnName("alloc").HasMaxLength(4);
            entity.Property(e => e.Leg).HasColumnName("leg").HasMaxLength(1);

            // Both indexes are non-unique, so many calls can share one ufolio_incoming or leg
            // value. The indexes serve lookups and filters on those columns.
            entity.HasIndex(e => e.UfolioIncoming);
            entity.HasIndex(e => e.Leg);
        });
    }
}
