/*
 * Maps proj_val rows, each identified by five columns (an account code, a whole-number percentage,
 * a table name, a field name and a condition) and linked to a CodeType through the account code.
 * ConfigureModelBuilder also installs converters that strip trailing spaces from text on read. As
 * a result, values loaded from the database never end in spaces, while values written from code
 * are stored exactly as given.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("proj_val")]
public class ProjectValue
{
    [Column("account_241")]
    public required string Account241 { get; set; }

    public virtual CodeType CodeType { get; set; } = null!;

    [Column("percent_complete")]
    public required decimal PercentComplete { get; set; }

    [Column("table_name")]
    public required string TableName { get; set; }

    [Column("field_name")]
    public required string FieldName { get; set; }

    [Column("condition")]
    public required string Condition { get; set; }

    [Column("nfolio_note_209")]
    public string? NfolioNote209 { get; set; }

    [Column("note_209_t")]
    public string? Note209T { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ProjectValue>(entity =>
        {
            // All five columns form the key, so EF Core will not let any of them change on a
            // tracked entity; a different value means deleting the row and adding a new one.
            entity.HasKey(e => new { e.Account241, e.PercentComplete, e.TableName, e.FieldName, e.Condition });

            entity.Property(e => e.Account241)
                .HasColumnName("account_241")
                .HasMaxLength(1)
                .IsRequired();

            // numeric(3,0) keeps whole numbers of up to three digits, so 100 fits, but a value
            // like 12.5 loses its fraction.
            entity.Property(e => e.PercentComplete)
                .HasColumnName("percent_complete")
                .HasColumnType("numeric(3,0)")
                .IsRequired();

            // The conversion writes the value unchanged and trims it on read, so a stored "orders
            // " loads as "orders".
            entity.Property(e => e.TableName)
                .HasColumnName("table_name")
                .HasMaxLength(40)
                .IsRequired()
                .HasConversion(v => v, v => v.TrimEnd());

            entity.Property(e => e.FieldName)
                .HasColumnName("field_name")
                .HasMaxLength(40)
                .IsRequired()
                .HasConversion(v => v, v => v.TrimEnd());

            entity.Property(e => e.Condition)
                .HasColumnName("condition")
                .HasMaxLength(255)
                .IsRequired()
                .HasConversion(v => v, v => v.TrimEnd());

            // Null passes through on read, and only non-null text is trimmed.
            entity.Property(e => e.NfolioNote209)
                .HasColumnName("nfolio_note_209")
                .HasMaxLength(9)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null);

            entity.Property(e => e.Note209T)
                .HasColumnName("note_209_t")
                .HasMaxLength(40)
                .HasConversion(v => v, v => v != null ? v.TrimEnd() : null);

            // Account241 is both the first key column and the foreign key to CodeType.Id, and
            // deleting a CodeType is not cascaded to these rows.
            entity.HasOne(e => e.CodeType)
                .WithMany()
                .HasForeignKey(e => e.Account241)
                .HasPrincipalKey(e => e.Id)
                .OnDelete(DeleteBehavior.NoAction);
        });
    }
}
