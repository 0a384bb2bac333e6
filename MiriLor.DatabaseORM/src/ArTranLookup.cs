/*
 * Maps rows of the artran_lookup table to objects through Entity Framework Core, keeping old
 * customer, folio, order, project, allocation, reference and description codes for each pair of
 * folio and record type. The attributes name the table and columns, and ConfigureModelBuilder
 * repeats those names while adding the composite key and the column lengths, which the attributes
 * alone don't express. Every string property starts as an empty string, so an object built without
 * setting them carries empty values rather than null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("artran_lookup")]
public class ArTranLookup
{
    [Column("vfolio_arrecv")]
    public string FolioArrecv { get; set; } = string.Empty;
    
    [Column("rec_type")]
    public string RecordType { get; set; } = string.Empty;
    
    [Column("org")]
    public string Organisation { get; set; } = string.Empty;
    
    [Column("old_cus")]
    public string OldCustomer { get; set; } = string.Empty;
    
    [Column("old_folio")]
    public string OldFolio { get; set; } = string.Empty;
    
    [Column("old_ord")]
    public string OldOrder { get; set; } = string.Empty;
    
    [Column("old_proj")]
    public string OldProject { get; set; } = string.Empty;
    
    [Column("old_alloc")]
    public string OldAllocation { get; set; } = string.Empty;
    
    [Column("old_ref")]
    public string OldReference { get; set; } = string.Empty;
    
    [Column("old_des")]
    public string OldDescription { get; set; } = string.Empty;
    
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ArTranLookup>(entity =>
        {
            entity.ToTable("artran_lookup");
            // Neither part is unique on its own: one folio can have one row per single-character
            // record type, and EF tracks an object by both values together.
            entity.HasKey(e => new { e.FolioArrecv, e.RecordType });
            
            // Each length is the column's character limit; EF doesn't check it, so an over-long
            // value is turned away by the database on save.
            entity.Property(e => e.FolioArrecv).HasColumnName("vfolio_arrecv").HasMaxLength(9);
            entity.Property(e => e.RecordType).HasColumnName("rec_type").HasMaxLength(1);
            entity.Property(e => e.Organisation).HasColumnName("org").HasMaxLength(6);
            entity.Property(e => e.OldCustomer).HasColumnName("old_cus").HasMaxLength(5);
            entity.Property(e => e.OldFolio).HasColumnName("old_folio").HasMaxLength(7);
            entity.Property(e => e.OldOrder).HasColumnName("old_ord").HasMaxLength(6);
            entity.Property(e => e.OldProject).HasColumnName("old_proj").HasMaxLength(6);
            entity.Property(e => e.OldAllocation).HasColumnName("old_alloc").HasMaxLength(4);
            entity.Property(e => e.OldReference).HasColumnName("old_ref").HasMaxLength(10);
            entity.Property(e => e.OldDescription).HasColumnName("old_des").HasMaxLength(30);
        });
    }
}
