using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("scanners")]
public class Scanner
{
    /// <summary>
    /// Scanner code number
    ///
    /// Possible values:
    /// n
    /// </summary>
    [Column("scanner")]
    public required Int32 ScannerId { get; set; }

    /// <summary>
    /// Description.
    ///
    /// Max Size: 40
    /// </summary>
    [Column("des")]
    public String? Description { get; set; }

    /// <summary>
    /// Registration/point for the document.
    ///
    /// Max Size: 2
    ///
    /// Possible values:
    /// P
    /// R
    /// </summary>
    [Column("rego_point_225")]
    public String? RegoPoint225 { get; set; }

    /// <summary>
    /// Form type for the document.
    ///
    /// Max Size: 6
    ///
    /// Possible values:
    /// FRM
    /// EDEF
    /// </summary>
    [Column("form_type_216")]
    public String? FormType216 { get; set; }

    /// <summary>
    /// File type for the image extension.
    ///
    /// Max Size: 3
    ///
    /// Possible values:
    /// pdf
    /// jpg
    /// </summary>
    [Column("file_type_441")]
    public String? FileType441 { get; set; }

    /// <summary>
    /// Folder to import file to.
    ///
    /// Max Size: 200
    /// </summary>
    [Column("import_folder")]
    public String? ImportFolder { get; set; }

    /// <summary>
    /// Sane device name.
    ///
    /// Max Size: 200
    /// </summary>
    [Column("sane_device")]
    public String? SaneDevice { get; set; }

    /// <summary>
    /// Sane device description.
    ///
    /// Max Size: 80
    /// </summary>
    [Column("sane_des")]
    public String? SaneDescription { get; set; }

    /// <summary>
    /// Duplex flag value. Set to 0 for no, 1 for yes.
    ///
    /// Possible values:
    /// 0
    /// 1
    /// </summary>
    [Column("duplex_fl")]
    public Int32 DuplexFlag { get; set; }

    /// <summary>
    /// Automatic document feeder flag. Set to 0 for no, 1 for yes.
    ///
    /// Possible values:
    /// 0
    /// 1
    /// </summary>
    [Column("adf_fl")]
    public Int32 AdfFlag { get; set; }

    /// <summary>
    /// Requires button press to start.
    ///
    /// Possible values:
    /// 0
    /// 1
    /// </summary>
    [Column("button_fl")]
    public Int32 ButtonFlag { get; set; }

    /// <summary>
    /// Document orientation to be used.
    ///
    /// Max Size: 1
    ///
    /// Possible values:
    /// P
    /// L
    /// </summary>
    [Column("orientation")]
    public String? Orientation { get; set; }

    /// <summary>
    /// Registers the scanners mapping with the model builder. It has to run while the model is
    /// being built; the fluent calls here take precedence over the attributes on the properties
    /// above.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Scanner>(entity =>
        {
            entity.ToTable("scanners");

            // ScannerId is the only key, so two records with the same scanner number cannot be
            // tracked or stored together.
            entity.HasKey(e => e.ScannerId);

            // The key is stored as numeric(3,0), so only whole numbers from -999 to 999 fit. A
            // larger Int32 such as 1000 is rejected by the database when saved, not by the mapper.
            entity.Property(e => e.ScannerId)
                .HasColumnName("scanner")
                .HasColumnType("numeric(3,0)");

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(40);

            // The length limits on the text columns match the column sizes listed in the
            // summaries. A longer value, such as a four-character file type, fails when saved
            // instead of being cut short.
            entity.Property(e => e.RegoPoint225)
                .HasColumnName("rego_point_225")
                .HasMaxLength(2);

            entity.Property(e => e.FormType216)
                .HasColumnName("form_type_216")
                .HasMaxLength(6);

            entity.Property(e => e.FileType441)
                .HasColumnName("file_type_441")
                .HasMaxLength(3);

            entity.Property(e => e.ImportFolder)
                .HasColumnName("import_folder")
                .HasMaxLength(200);

            entity.Property(e => e.SaneDevice)
                .HasColumnName("sane_device")
                .HasMaxLength(200);

            entity.Property(e => e.SaneDescription)
                .HasColumnName("sane_des")
                .HasMaxLength(80);

            // The flags are stored as numeric(1,0) but held as Int32, so any value from -9 to 9
            // passes the column type; nothing here limits them to 0 and 1.
            entity.Property(e => e.DuplexFlag)
                .HasColumnName("duplex_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.AdfFlag)
                .HasColumnName("adf_fl")
                .HasColumnType("numeric(1,0)");

            entity.Property(e => e.ButtonFlag)
                .HasColumnName("button_fl")
                .HasColumnType("numeric(1,0)");

            // Orientation holds a single character, so only a one-letter code such as P or L fits.
            entity.Property(e => e.Orientation)
                .HasColumnName("orientation")
                .HasMaxLength(1);
        });
    }
}
