/*
 * Maps rows of paytaxtreatment: one row per one-character treatment_542 code, with nine optional
 * one-character columns beside it. ConfigureModelBuilder names the table and columns, makes the
 * code alone the key and limits every column to length 1. The attributes name the same columns,
 * but the fluent settings take precedence once the method runs.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("paytaxtreatment")]
public class PayTaxTreatment
{
    //  treatment_542 |          text           |           |          |      key
    //  saw        |          text           |           |          |
    //  chp        |          text           |           |          |
    //  iaa        |          text           |           |          |
    //  whm        |          text           |           |          |
    //  swp        |          text           |           |          |
    //  fei        |          text           |           |          |
    //  vol        |          text           |           |          |
    //  lab        |          text           |           |          |
    //  osp        |          text           |           |          |
    [Column("treatment_542")]
    public required string Treatment542 { get; set; }  
    /// <summary>
    /// Each of the nine columns below is nullable, so a row may leave any of them null, and nothing
    /// here supplies a default.
    /// </summary>
    [Column("saw")]
    public string? Saw { get; set; }  
    [Column("chp")]
    public string? Chp { get; set; }  
    [Column("iaa")]
    public string? Iaa { get; set; }  
    [Column("whm")]
    public string? Whm { get; set; }  
    [Column("swp")]
    public string? Swp { get; set; }  
    [Column("fei")]
    public string? Fei { get; set; }  
    [Column("vol")]
    public string? Vol { get; set; }  
    [Column("lab")]
    public string? Lab { get; set; }  
    [Column("osp")]
    public string? Osp { get; set; }  

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<PayTaxTreatment>(entity =>
        {
            entity.ToTable("paytaxtreatment");

            // A single-property key needs no anonymous type, and Find takes just the code.
            entity.HasKey(e => e.Treatment542);

            entity.Property(e => e.Treatment542)
                .HasColumnName("treatment_542")
                .HasMaxLength(1);
            entity.Property(e => e.Saw)
                .HasColumnName("saw")
                .HasMaxLength(1);
            entity.Property(e => e.Chp)
                .HasColumnName("chp")
                .HasMaxLength(1);
            entity.Property(e => e.Iaa)
                .HasColumnName("iaa")
                .HasMaxLength(1);
            entity.Property(e => e.Whm)
                .HasColumnName("whm")
                .HasMaxLength(1);
            entity.Property(e => e.Swp)
                .HasColumnName("swp")
                .HasMaxLength(1);
            entity.Property(e => e.Fei)
                .HasColumnName("fei")
                .HasMaxLength(1);
            entity.Property(e => e.Vol)
                .HasColumnName("vol")
                .HasMaxLength(1);
            entity.Property(e => e.Lab)
                .HasColumnName("lab")
                .HasMaxLength(1);
            // A max length of 1 is model metadata: EF Core doesn't itself reject a longer string
            // on save, so only the database limits it.
            entity.Property(e => e.Osp)
                .HasColumnName("osp")
                .HasMaxLength(1);        });
    }

}
