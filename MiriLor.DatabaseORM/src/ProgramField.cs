/*
 * Maps rows of the progfields table, each storing one small numeric property for a field name of a
 * program, per company and profit centre. ConfigureModelBuilder sets the four-column key and the
 * column sizes. No relationship to Program or ProfitCentre is configured, so EF neither checks nor
 * loads them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("progfields")]
    public class ProgramField
    {
        [Column("prog_id")]    public required string ProgramId { get; set; }     // prog_id    varchar(20) NOT NULL PK
        [Column("field_name")] public required string FieldName { get; set; }     // field_name varchar(30) NOT NULL PK
        [Column("company")]    public required string CompanyId { get; set; }        // company varchar(1) NOT NULL PK (part of composite PK)
        [Column("pc")]         public required string ProfitCentreId { get; set; }         // pc char(1) NOT NULL PK (part of composite PK)
        [Column("property")]   public int? Property { get; set; }       // property numeric(1,0)
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<ProgramField>(entity =>
            {
                entity.ToTable("progfields");
                // Only all four together identify a row, so the same field of the same program can
                // carry a different Property for each company and profit centre; Find takes the
                // values in this order.
                entity.HasKey(e => new { e.ProgramId, e.FieldName, e.CompanyId, e.ProfitCentreId });
                entity.Property(e => e.ProgramId).HasColumnName("prog_id").HasMaxLength(20);
                entity.Property(e => e.FieldName).HasColumnName("field_name").HasMaxLength(30);
                entity.Property(e => e.CompanyId).HasColumnName("company").HasMaxLength(1);
                entity.Property(e => e.ProfitCentreId).HasColumnName("pc").HasMaxLength(1);
                // One digit, so -9 to 9; null when unset.
                entity.Property(e => e.Property).HasColumnName("property").HasColumnType("numeric(1,0)");
            });
        }
    }
}
