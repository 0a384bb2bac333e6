/*
 * Maps rows of the phlink table to PhoneLink objects for Entity Framework Core, naming every
 * column twice: once in attributes on the properties and again in the fluent calls of
 * ConfigureModelBuilder. EF applies the fluent configuration over the attributes, so if the two
 * disagree, the names, lengths and key set in ConfigureModelBuilder win. A row is identified by
 * four required text fields taken together, and every other column is optional text with a maximum
 * length.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("phlink")]
public class PhoneLink
{
    [Column("idd_code")]
    public required string IddCode { get; set; }           // $IDD_CODE (char 3, NOT NULL)

    [Column("number_other_party")]
    public required string NumberOtherParty { get; set; }   // $NUMBER_OTHER_PARTY (char 16, NOT NULL)

    [Column("rpc")]
    public required string RpcId { get; set; }              // $RPC (char 6, NOT NULL)

    [Column("org")]
    public required string OrgId { get; set; }              // $ORG (char 6, NOT NULL)

    [Column("proj")]
    public string? ProjectCode { get; set; }                // $PROJ (char 7, nullable)

    [Column("def_rpc_to")]
    public string? DefRpcTo { get; set; }                   // $DEF_RPC_TO (char 6, nullable)

    [Column("display_usage_676")]
    public string? DisplayUsage676 { get; set; }            // $DISPLAY_USAGE_676 (char 1, nullable)

    [Column("nfolio_note_616")]
    public string? NfolioNote616 { get; set; }              // $NFOLIO_NOTE_616 (char 9, nullable)

    [Column("note_616_t")]
    public string? Note616T { get; set; }                   // $NOTE_616_T (char 40, nullable)

    [Column("dir_number")]
    public string? DirNumber { get; set; }                  // $DIR_NUMBER (char 16, nullable)

    [Column("dir_name")]
    public string? DirName { get; set; }                    // $DIR_NAME (char 23, nullable)

    [Column("dir_seq")]
    public string? DirSeq { get; set; }                     // $DIR_SEQ (char 5, nullable)

    [Column("email")]
    public string? Email { get; set; }                      // $EMAIL (char 55, nullable)

    [Column("number_info")]
    public string? NumberInfo { get; set; }                 // $NUMBER_INFO (char 20, nullable)

    /// <summary>
    /// Registers PhoneLink's table, key and column limits on the given builder; these settings take
    /// effect only if this runs while the EF model is being created.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PhoneLink>(entity =>
        {
            entity.ToTable("phlink");

            // The anonymous type fixes the key column order as IddCode, NumberOtherParty, OrgId,
            // RpcId, which differs from the declaration order (RpcId comes before OrgId), so
            // lookups such as DbSet.Find must pass values in this order. All four parts must be
            // set, since key parts cannot be null.
            entity.HasKey(e => new { e.IddCode, e.NumberOtherParty, e.OrgId, e.RpcId });

            // Each length matches the char width noted beside its property; for example, IddCode
            // accepts at most 3 characters. EF does not truncate longer values, so they reach the
            // database as they are.
            entity.Property(e => e.IddCode).HasColumnName("idd_code").HasMaxLength(3);
            entity.Property(e => e.NumberOtherParty).HasColumnName("number_other_party").HasMaxLength(16);
            entity.Property(e => e.RpcId).HasColumnName("rpc").HasMaxLength(6);
            entity.Property(e => e.OrgId).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.ProjectCode).HasColumnName("proj").HasMaxLength(7);
            entity.Property(e => e.DefRpcTo).HasColumnName("def_rpc_to").HasMaxLength(6);
            entity.Property(e => e.DisplayUsage676).HasColumnName("display_usage_676").HasMaxLength(1);
            entity.Property(e => e.NfolioNote616).HasColumnName("nfolio_note_616").HasMaxLength(9);
            entity.Property(e => e.Note616T).HasColumnName("note_616_t").HasMaxLength(40);
            entity.Property(e => e.DirNumber).HasColumnName("dir_number").HasMaxLength(16);
            entity.Property(e => e.DirName).HasColumnName("dir_name").HasMaxLength(23);
            entity.Property(e => e.DirSeq).HasColumnName("dir_seq").HasMaxLength(5);
            entity.Property(e => e.Email).HasColumnName("email").HasMaxLength(55);
            entity.Property(e => e.NumberInfo).HasColumnName("number_info").HasMaxLength(20);
        });
    }
}
