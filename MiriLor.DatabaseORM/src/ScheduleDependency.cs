using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("schedule_dep")]
public class ScheduleDependency
{
    /// <summary>
    /// Predecessor schedule object identifier.
    ///
    /// Max Size: 10
    ///
    /// Possible values:
    ///  HEAD\PHOTO
    ///  CONST\FOOTINGS
    /// </summary>
    [Column("obj_id")]
    public String ObjectId { get; set; } = string.Empty;

    /// <summary>
    /// Successor schedule object identifier.
    ///
    /// Max Size: 10
    ///
    /// Possible values:
    ///  HEAD\PHOTO
    ///  CONST\FOOTINGS
    /// </summary>
    [Column("dep_obj_id")]
    public String DependentObjectId { get; set; } = string.Empty;

    /// <summary>
    /// Link relationship type.
    ///
    /// Max Size: 2
    ///
    /// Possible values:
    /// FF
    /// FS
    /// SF
    /// SS
    /// </summary>
    [Column("link_type_554")]
    public String LinkType554 { get; set; } = string.Empty;

    /// <summary>
    /// Duration Days
    ///
    /// Possible values:
    /// n.n
    /// </summary>
    [Column("duration_days")]
    public Decimal DurationDays { get; set; }

    /// <summary>
    /// Link description.
    ///
    /// Max Size: 60
    /// </summary>
    [Column("des")]
    public String? Description { get; set; }

    /// <summary>
    /// Hold activation flag.
    ///
    /// Max Size: 1
    /// </summary>
    [Column("activation_hold")]
    public String? ActivationHold { get; set; }

    /// <summary>
    /// Project number.
    ///
    /// Max Size: 7
    /// </summary>
    [Column("activation_proj")]
    public String? ActivationProject { get; set; }

    /// <summary>
    /// Activation allocation.
    ///
    /// Max Size: 4
    /// </summary>
    [Column("activation_alloc")]
    public String? ActivationAllocation { get; set; }

    /// <summary>
    /// Activation order.
    ///
    /// Max Size: 8
    /// </summary>
    [Column("activation_order")]
    public String? ActivationOrder { get; set; }

    /// <summary>
    /// Activation percentage completed.
    ///
    /// Possible values:
    /// n.nn
    /// </summary>
    [Column("activation_percent")]
    public Decimal ActivationPercent { get; set; }

    /// <summary>
    /// Registers the schedule_dep mapping. The fluent calls here take precedence over the
    /// attributes on the properties above and have to run while the model is being built.
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<ScheduleDependency>(entity =>
        {
            entity.ToTable("schedule_dep");

            // The key joins predecessor, successor and link type. The same pair of objects can
            // therefore be linked once per link type, for example once as FS and once as SS, but
            // not twice with the same type.
            entity.HasKey(e => new { e.ObjectId, e.DependentObjectId, e.LinkType554 });

            // Key columns are non-nullable strings that default to empty, so a record saved before
            // they are set is stored with empty identifiers instead of failing.
            entity.Property(e => e.ObjectId)
                .HasColumnName("obj_id")
                .HasMaxLength(10);

            entity.Property(e => e.DependentObjectId)
                .HasColumnName("dep_obj_id")
                .HasMaxLength(10);

            entity.Property(e => e.LinkType554)
                .HasColumnName("link_type_554")
                .HasMaxLength(2);

            // numeric(10,1) keeps one decimal place and up to nine digits before the point. A
            // value of 2.35 days is rounded to one place by the database, and anything of
            // 1,000,000,000 or more does not fit.
            entity.Property(e => e.DurationDays)
                .HasColumnName("duration_days")
                .HasColumnType("numeric(10,1)");

            entity.Property(e => e.Description)
                .HasColumnName("des")
                .HasMaxLength(60);

            entity.Property(e => e.ActivationHold)
                .HasColumnName("activation_hold")
                .HasMaxLength(1);

            entity.Property(e => e.ActivationProject)
                .HasColumnName("activation_proj")
                .HasMaxLength(7);

            entity.Property(e => e.ActivationAllocation)
                .HasColumnName("activation_alloc")
                .HasMaxLength(4);

            entity.Property(e => e.ActivationOrder)
                .HasColumnName("activation_order")
                .HasMaxLength(8);

            // numeric(5,2) allows values up to 999.99 with two decimal places, so a completion
            // figure such as 87.5 is stored as 87.50.
            entity.Property(e => e.ActivationPercent)
                .HasColumnName("activation_percent")
                .HasColumnType("numeric(5,2)");
        });
    }
}
