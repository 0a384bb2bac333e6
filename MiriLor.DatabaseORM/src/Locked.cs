/*
 * Maps rows of the locked table to Locked objects for Entity Framework Core. The key, the column
 * lengths and the UTC handling of CreateTime are set only in ConfigureModelBuilder, so that method
 * must run while the context builds its model.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using MiriLor.Definition;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("locked")]
public class Locked
{
    /// <summary>
    /// Entity, KeyA, KeyB and KeyC together form the composite primary key, so a row is identified
    /// only by all four values, each at most 20 characters.
    /// </summary>
    [Column("entity")]
    public required string Entity { get; set; }   // VARCHAR(20)
    [Column("key_a")]
    public required string KeyA { get; set; }   // VARCHAR(20)
    [Column("key_b")]
    public required string KeyB { get; set; }   // VARCHAR(20)
    [Column("key_c")]
    public required string KeyC { get; set; }   // VARCHAR(20)
    [Column("program")]
    public string? Program { get; set; }   // VARCHAR(6)

    /// <summary>
    /// On write, a Utc value is stored as is and any other kind goes through ToUniversalTime; on
    /// read, the value is tagged Utc. Null passes through both ways. For example, Local 10:00 at
    /// UTC+2 is stored as 08:00.
    /// </summary>
    [Column("create_time")]
    public DateTime? CreateTime { get; set; }   // TIMESTAMP (nullable)

    [Column("rpc")]
    public string? Rpc { get; set; }   // VARCHAR(6)

    /// <summary>
    /// The column type numeric(10, 0) holds at most ten digits.
    /// </summary>
    [Column("pid")]
    public long Pid { get; set; }   // NUMERIC(10)

    /// <summary>
    /// No property is named Id and none carries a key attribute, so EF Core cannot infer a key
    /// here; the HasKey call is what makes the entity usable.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        _ = modelBuilder.Entity<Locked>(entity =>
        {
            // ── Table mapping ──────────────────────────────────────────────
            _ = entity.ToTable("locked");

            // ── Primary key ────────────────────────────────────────────────
            _ = entity.HasKey(e => new { e.Entity, e.KeyA, e.KeyB, e.KeyC });

            // ── Column mappings ────────────────────────────────────────────
            // entity               VARCHAR(20)
            _ = entity.Property(e => e.Entity)
                .HasColumnName("entity")
                .HasMaxLength(20);

            // key_a                VARCHAR(20)
            _ = entity.Property(e => e.KeyA)
                .HasColumnName("key_a")
                .HasMaxLength(20);

            // key_b                VARCHAR(20)
            _ = entity.Property(e => e.KeyB)
                .HasColumnName("key_b")
                .HasMaxLength(20);

            // key_c                VARCHAR(20)
            _ = entity.Property(e => e.KeyC)
                .HasColumnName("key_c")
                .HasMaxLength(20);

            // program              VARCHAR(6)
            _ = entity.Property(e => e.Program)
                .HasColumnName("program")
                .HasMaxLength(6);

            // create_time          TIMESTAMP (nullable)
            _ = entity.Property(e => e.CreateTime)
                .HasColumnName("create_time")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? (DateTime?)(v.Value.Kind == DateTimeKind.Utc ? v.Value : v.Value.ToUniversalTime()) : null,
                    v => v.HasValue ? (DateTime?)DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null)
;

            // rpc                  VARCHAR(6)
            _ = entity.Property(e => e.Rpc)
                .HasColumnName("rpc")
                .HasMaxLength(6);

            // pid                  NUMERIC(10)
            _ = entity.Property(e => e.Pid)
                .HasColumnName("pid")
                .HasColumnType("numeric(10, 0)");
        });
    }
}
