/*
 * Maps rows of the rpchr table to RpcHr objects for Entity Framework Core, with one nullable
 * string or date property per column and Rpc as the key. The attributes name the table, the
 * columns and the key. ConfigureModelBuilder states the same names again through the fluent API
 * and adds length limits, a required key, date column types and conversions that mark dates as
 * Utc. Where fluent settings and attributes disagree, EF Core uses the fluent ones.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("rpchr")]
public class RpcHr
{
    /// <summary>
    /// Rpc is the only key column, so each row has its own Rpc value; the initializer keeps it
    /// non-null on a new object.
    /// </summary>
    [Key]
    [Column("rpc")]
    public string Rpc { get; set; } = string.Empty;

    [Column("home_phone")]
    public string? HomePhone { get; set; }

    [Column("nfolio_note_222")]
    public string? NfolioNote222 { get; set; }

    [Column("note_222_t")]
    public string? Note222T { get; set; }

    [Column("nfolio_note_223")]
    public string? NfolioNote223 { get; set; }

    [Column("note_223_t")]
    public string? Note223T { get; set; }

    [Column("nfolio_note_224")]
    public string? NfolioNote224 { get; set; }

    [Column("note_224_t")]
    public string? Note224T { get; set; }

    [Column("follow_up_509")]
    public string? FollowUp509 { get; set; }

    /// <summary>
    /// Stored as a SQL date, so the time of day is dropped: a value set at 14:30 is read back at
    /// 00:00 with Kind Utc.
    /// </summary>
    [Column("follow_up_date")]
    public DateTime? FollowUpDate { get; set; }

    [Column("rpc_report_to")]
    public string? RpcReportTo { get; set; }

    [Column("rpc_line_manager")]
    public string? RpcLineManager { get; set; }

    [Column("rpc_mentor")]
    public string? RpcMentor { get; set; }

    [Column("rpc_follow_up")]
    public string? RpcFollowUp { get; set; }

    [Column("rpc_hr_admin")]
    public string? RpcHrAdmin { get; set; }

    [Column("union_517")]
    public string? Union517 { get; set; }

    [Column("membership")]
    public string? Membership { get; set; }

    [Column("membership_to_date")]
    public DateTime? MembershipToDate { get; set; }

    [Column("lsl_id")]
    public string? LslId { get; set; }

    [Column("lsl_org")]
    public string? LslOrg { get; set; }

    /// <summary>
    /// Registers this entity's mapping on the given ModelBuilder; it takes effect only when called
    /// while a context's model is being built.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RpcHr>(entity =>
        {
            entity.HasKey(e => e.Rpc);

            // Length limits shape the column types a migration creates. EF Core does not cut
            // longer strings, so an overlong value is passed to the database unchanged.
            entity.Property(e => e.Rpc)
                .HasColumnName("rpc")
                .HasMaxLength(6)
                .IsRequired();

            entity.Property(e => e.HomePhone).HasColumnName("home_phone").HasMaxLength(20);
            // Each nfolio column allows 9 characters, and the text column paired with it allows
            // 40.
            entity.Property(e => e.NfolioNote222).HasColumnName("nfolio_note_222").HasMaxLength(9);
            entity.Property(e => e.Note222T).HasColumnName("note_222_t").HasMaxLength(40);
            entity.Property(e => e.NfolioNote223).HasColumnName("nfolio_note_223").HasMaxLength(9);
            entity.Property(e => e.Note223T).HasColumnName("note_223_t").HasMaxLength(40);
            entity.Property(e => e.NfolioNote224).HasColumnName("nfolio_note_224").HasMaxLength(9);
            entity.Property(e => e.Note224T).HasColumnName("note_224_t").HasMaxLength(40);
            entity.Property(e => e.FollowUp509).HasColumnName("follow_up_509").HasMaxLength(3);
            // Writes mark a non-UTC value as Utc with SpecifyKind, so a Local or Unspecified
            // value is not shifted by the machine's offset before it is stored. Reads stamp the
            // value as Utc without shifting it. With a UTC+10 host, a Local 2024-03-05 00:00 is
            // written as 2024-03-05 and comes back as the 5th.
            entity.Property(e => e.FollowUpDate).HasColumnName("follow_up_date").HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );
            // These six columns have the same length limit of 6 as the key, but they are plain
            // strings. No relationship is set up, so EF Core does not check that they name an
            // existing Rpc.
            entity.Property(e => e.RpcReportTo).HasColumnName("rpc_report_to").HasMaxLength(6);
            entity.Property(e => e.RpcLineManager).HasColumnName("rpc_line_manager").HasMaxLength(6);
            entity.Property(e => e.RpcMentor).HasColumnName("rpc_mentor").HasMaxLength(6);
            entity.Property(e => e.RpcFollowUp).HasColumnName("rpc_follow_up").HasMaxLength(6);
            entity.Property(e => e.RpcHrAdmin).HasColumnName("rpc_hr_admin").HasMaxLength(6);
            entity.Property(e => e.Union517).HasColumnName("union_517").HasMaxLength(6);
            entity.Property(e => e.Membership).HasColumnName("membership").HasMaxLength(15);
            // Uses the same conversion as FollowUpDate, so the stored day is the day given. Null
            // passes through unchanged in both directions.
            entity.Property(e => e.MembershipToDate).HasColumnName("membership_to_date").HasColumnType("date")
                .HasConversion(
                    v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)) : (DateTime?)null,
                    v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null
                );
            // LslId allows 20 characters, while LslOrg is limited to 6 like the key.
            entity.Property(e => e.LslId).HasColumnName("lsl_id").HasMaxLength(20);
            entity.Property(e => e.LslOrg).HasColumnName("lsl_org").HasMaxLength(6);
        });
    }
}
