/*
 * Maps rows of the photo table to Photo objects for Entity Framework Core, giving column names
 * both in attributes and in ConfigureModelBuilder, whose fluent settings take precedence.
 * ZfolioPhoto is the single key and every other field is optional. The creation date goes through
 * a two-way conversion so that stored values are UTC and values read back are marked UTC.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("photo")]
public class Photo
{
    /// <summary>
    /// This property is declared nullable, yet as the primary key it must hold a value before a
    /// Photo is added, because EF does not accept a null key.
    /// </summary>
    [Column("zfolio_photo")]
    public string? ZfolioPhoto { get; set; }               // $ZFOLIO_PHOTO (char 9, PK)

    [Column("proj")]
    public string? Proj { get; set; }                      // $PROJ (char 7, nullable)

    [Column("org")]
    public string? Org { get; set; }                       // $ORG (char 6, nullable)

    [Column("rpc")]
    public string? Rpc { get; set; }                       // $RPC (char 6, nullable)

    [Column("auto_i_create_date")]
    public DateTime? AutoICreateDate { get; set; }          // $AUTO_I_CREATE_DATE (date, nullable)

    [Column("auto_i_create_date_tz")]
    public string? AutoICreateDateTz { get; set; }         // $AUTO_I_CREATE_DATE_TZ (char 40, nullable)

    [Column("nfolio_note_721")]
    public string? NfolioNote721 { get; set; }             // $NFOLIO_NOTE_721 (char 9, nullable)

    [Column("note_721_t")]
    public string? Note721T { get; set; }                  // $NOTE_721_T (char 40, nullable)

    [Column("document_type_491")]
    public string? DocumentType491 { get; set; }           // $DOCUMENT_TYPE_491 (char 3, nullable)

    [Column("product_seq")]
    public long? ProductSeq { get; set; }                  // $PRODUCT_SEQ (numeric 9, nullable)

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Photo>(entity =>
        {
            entity.ToTable("photo");

            entity.HasKey(e => e.ZfolioPhoto);

            entity.Property(e => e.ZfolioPhoto).HasColumnName("zfolio_photo").HasMaxLength(9);
            entity.Property(e => e.Proj).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.Org).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.Rpc).HasColumnName("rpc").HasMaxLength(6);
            // On writing, null stays null, a Utc value is kept as it is, and any other Kind goes
            // through ToUniversalTime, which treats Unspecified as local time; for example, 10:00
            // Local on a UTC+2 machine is stored as 08:00. On reading, SpecifyKind stamps the
            // value Utc without shifting its clock, so callers get UTC back and must convert to
            // local time themselves.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue
                        ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime())
                        : (DateTime?)null,
                    v => v.HasValue
                        ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc)
                        : (DateTime?)null);
            entity.Property(e => e.AutoICreateDateTz).HasColumnName("auto_i_create_date_tz").HasMaxLength(40);
            entity.Property(e => e.NfolioNote721).HasColumnName("nfolio_note_721").HasMaxLength(9);
            entity.Property(e => e.Note721T).HasColumnName("note_721_t").HasMaxLength(40);
            entity.Property(e => e.DocumentType491).HasColumnName("document_type_491").HasMaxLength(3);
            // numeric(9,0) holds whole numbers of up to nine digits, so values beyond 999,999,999
            // do not fit, even though long allows them.
            entity.Property(e => e.ProductSeq).HasColumnName("product_seq").HasColumnType("numeric(9,0)");
        });
    }
}
