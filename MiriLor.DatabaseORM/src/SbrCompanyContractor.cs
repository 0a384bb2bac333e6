/*
 * Maps one row of the sbrcoycont table for Entity Framework Core. It is keyed by the same
 * one-character company id as the other company tables, and no relationship to them is declared
 * here. The structure follows the sbrcoybas entity, with defaulted online and correct flags and a
 * timestamp normalised to UTC. It has no ta_ address group, and it splits the contact name into
 * two columns. Names are given by both the attributes and the fluent calls, and the fluent calls
 * take precedence.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("sbrcoycont")]
public class SbrCompanyContractor
{
    /// <summary>
    /// The required modifier makes every initializer supply the key. The fluent configuration caps
    /// it at one character.
    /// </summary>
    [Column("company")]
    public required string CompanyId { get; set; }

    /// <summary>
    /// Starts as "N", and the matching database default means a null property at insert is still
    /// stored as "N". The correct flag below behaves the same way.
    /// </summary>
    [Column("online_fl")]
    public string? OnlineFlag { get; set; } = "N";

    [Column("correct_fl")]
    public string? CorrectFlag { get; set; } = "N";

    /// <summary>
    /// Where sbrcoybas keeps one contact_name of up to 60 characters, this table holds a surname of
    /// up to 30 and a given name of up to 25.
    /// </summary>
    [Column("contact_surname")]
    public string? ContactSurname { get; set; }

    [Column("contact_given_name")]
    public string? ContactGivenName { get; set; }

    [Column("contact_phone_type")]
    public string? ContactPhoneType { get; set; }

    [Column("contact_phone_area")]
    public string? ContactPhoneArea { get; set; }

    [Column("contact_phone")]
    public string? ContactPhone { get; set; }

    [Column("email")]
    public string? Email { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("auto_i_create_date")]
    public DateTimeOffset? AutoICreateDate { get; set; }

    [Column("agentscontact_name")]
    public string? AgentsContactName { get; set; }

    [Column("agentsphone")]
    public string? AgentsPhone { get; set; }

    [Column("agentsemail")]
    public string? AgentsEmail { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<SbrCompanyContractor>(entity =>
        {
            entity.HasKey(e => e.CompanyId);

            entity.Property(e => e.CompanyId)
                .HasColumnName("company")
                .HasMaxLength(1);

            entity.Property(e => e.OnlineFlag)
                .HasColumnName("online_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.CorrectFlag)
                .HasColumnName("correct_fl")
                .HasMaxLength(1)
                .HasDefaultValue("N");

            entity.Property(e => e.ContactSurname)
                .HasColumnName("contact_surname")
                .HasMaxLength(30);

            entity.Property(e => e.ContactGivenName)
                .HasColumnName("contact_given_name")
                .HasMaxLength(25);

            entity.Property(e => e.ContactPhoneType)
                .HasColumnName("contact_phone_type")
                .HasMaxLength(2);

            entity.Property(e => e.ContactPhoneArea)
                .HasColumnName("contact_phone_area")
                .HasMaxLength(2);

            // Allows 20 characters, four more than contact_phone in sbrcoybas. A number copied
            // from here into that table may therefore not fit.
            entity.Property(e => e.ContactPhone)
                .HasColumnName("contact_phone")
                .HasMaxLength(20);

            entity.Property(e => e.Email)
                .HasColumnName("email")
                .HasMaxLength(76);

            entity.Property(e => e.RpcCreator)
                .HasColumnName("rpc_creator")
                .HasMaxLength(6);

            // Both directions call ToUniversalTime, so a value with a +10:00 offset is written and
            // read as the same instant with offset zero. A null passes through unchanged.
            entity.Property(e => e.AutoICreateDate)
                .HasColumnName("auto_i_create_date")
                .HasColumnType("timestamp with time zone")
                .HasConversion(
                    v => v.HasValue ? v.Value.ToUniversalTime() : (DateTimeOffset?)null,
                    v => v.HasValue ? v.Value.ToUniversalTime() : v);

            entity.Property(e => e.AgentsContactName)
                .HasColumnName("agentscontact_name")
                .HasMaxLength(60);

            entity.Property(e => e.AgentsPhone)
                .HasColumnName("agentsphone")
                .HasMaxLength(16);

            entity.Property(e => e.AgentsEmail)
                .HasColumnName("agentsemail")
                .HasMaxLength(76);
        });
    }
}
