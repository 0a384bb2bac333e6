/*
 * Maps rows of the programs table to Program entities for Entity Framework Core. Each row is
 * identified by a program code paired with a sub id and holds menu text, layout, shortcut,
 * parent-program and security values. The attributes name the columns, and ConfigureModelBuilder
 * repeats them with lengths and adds the composite key, which no attribute here declares; it must
 * run on the ModelBuilder while the model is built.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    [Table("programs")]
    public class Program
    {
        [Column("program")]           public required string ProgramId { get; set; }          // program  char(6) NOT NULL PK
        [Column("sub_id")]            public required string SubId { get; set; }          // sub_id   char(5) NOT NULL PK
        [Column("des")]             public string? Description { get; set; }       // des      varchar(50)
        [Column("rec_type")]          public string? RecType { get; set; }          // rec_type varchar(1)
        [Column("row")]               public string? Row { get; set; }              // row      varchar(2)
        [Column("colour")]            public string? Colour { get; set; }           // colour   varchar(1)
        [Column("menu_keystrokes")]   public string? MenuKeystrokes { get; set; }    // menu_keystrokes varchar(15)
        [Column("short_cut")]         public string? ShortCut { get; set; }         // short_cut varchar(10)
        /// <summary>
        /// Same width as ProgramId, but no relationship is configured, so EF neither checks that
        /// the parent exists nor loads it.
        /// </summary>
        [Column("parent_prog")]       public string? ParentProg { get; set; }       // parent_prog varchar(6)
        [Column("security")]          public int? Security { get; set; }           // security numeric(3,0)
        [Column("zendaza_only_fl")]      public string? ZendazaOnlyFlag { get; set; }      // zendaza_only_fl varchar(1)
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Program>(entity =>
            {
                entity.ToTable("programs");
                // Neither part is unique alone: rows with ProgramId ABC and SubIds 1 and 2 are
                // distinct, so lookups such as Find need both values, ProgramId first, then SubId.
                entity.HasKey(e => new { e.ProgramId, e.SubId });
                entity.Property(e => e.ProgramId).HasColumnName("program").HasMaxLength(6);
                entity.Property(e => e.SubId).HasColumnName("sub_id").HasMaxLength(5);
                entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(50);
                entity.Property(e => e.RecType).HasColumnName("rec_type").HasMaxLength(1);
                entity.Property(e => e.Row).HasColumnName("row").HasMaxLength(2);
                entity.Property(e => e.Colour).HasColumnName("colour").HasMaxLength(1);
                entity.Property(e => e.MenuKeystrokes).HasColumnName("menu_keystrokes").HasMaxLength(15);
                entity.Property(e => e.ShortCut).HasColumnName("short_cut").HasMaxLength(10);
                entity.Property(e => e.ParentProg).HasColumnName("parent_prog").HasMaxLength(6);
                // numeric(3,0) limits Security to whole numbers from -999 to 999; a larger int is
                // rejected by the database, not by EF.
                entity.Property(e => e.Security).HasColumnName("security").HasColumnType("numeric(3,0)");
                entity.Property(e => e.ZendazaOnlyFlag).HasColumnName("zendaza_only_fl").HasMaxLength(1);
            });
        }
    }
}
