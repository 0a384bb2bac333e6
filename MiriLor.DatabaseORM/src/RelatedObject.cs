/*
 * Maps each row of the relobjects table to an EF Core entity: a link from a parent object to a
 * child object at a numbered position, plus optional attributes. Column names are given twice, by
 * the [Column] attributes and by ConfigureModelBuilder. The fluent calls take precedence over the
 * attributes and also set the key, lengths and types. Calling ConfigureModelBuilder registers all
 * of this on the ModelBuilder passed in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

[Table("relobjects")]
public class RelatedObject
{
    /// <summary>
    /// The C# required modifier only forces callers to set the value when creating the object. The
    /// database non-null rule comes from IsRequired in ConfigureModelBuilder.
    /// </summary>
    [Column("parent_object")]
    public required string ParentObject { get; set; }

    [Column("child_object")]
    public required string ChildObject { get; set; }

    [Column("seq")]
    public required int Sequence { get; set; }

    [Column("nfolio_note_171")]
    public string? NfolioNote171 { get; set; }

    [Column("note_171_t")]
    public string? Note171T { get; set; }

    [Column("object_408")]
    public string? Object408 { get; set; }

    [Column("child_document_type_491")]
    public string? ChildDocumentType491 { get; set; }

    [Column("rev_parent")]
    public string? RevisionParent { get; set; }

    [Column("rev_child")]
    public string? RevisionChild { get; set; }

    [Column("link_type_672")]
    public string? LinkType672 { get; set; }

    [Column("status_435")]
    public string? Status435 { get; set; }

    [Column("auth_215")]
    public string? Auth215 { get; set; }

    [Column("rpc_creator")]
    public string? RpcCreator { get; set; }

    [Column("create_date")]
    public DateTime? CreateDate { get; set; }

    [Column("parent_proj")]
    public string? ParentProject { get; set; }

    [Column("parent_type_410")]
    public string? ParentType410 { get; set; }

    [Column("linked_child_object")]
    public string? LinkedChildObject { get; set; }

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<RelatedObject>(entity =>
        {
            // The key is composite, so the same parent/child pair may appear several times as long
            // as Sequence differs. A row is identified only by all three values together.
            entity.HasKey(e => new { e.ParentObject, e.ChildObject, e.Sequence });

            entity.Property(e => e.ParentObject)
                  .HasColumnName("parent_object")
                  .HasMaxLength(20)
                  .IsRequired();

            entity.Property(e => e.ChildObject)
                  .HasColumnName("child_object")
                  .HasMaxLength(9)
                  .IsRequired();

            // numeric(3,0) holds whole numbers of at most three digits, so the database limits
            // Sequence to -999..999 even though the property is an int.
            entity.Property(e => e.Sequence)
                  .HasColumnName("seq")
                  .HasColumnType("numeric(3,0)")
                  .IsRequired();

            entity.Property(e => e.NfolioNote171)
                  .HasColumnName("nfolio_note_171")
                  .HasMaxLength(9);

            entity.Property(e => e.Note171T)
                  .HasColumnName("note_171_t")
                  .HasMaxLength(40);

            entity.Property(e => e.Object408)
                  .HasColumnName("object_408")
                  .HasMaxLength(1);

            entity.Property(e => e.ChildDocumentType491)
                  .HasColumnName("child_document_type_491")
                  .HasMaxLength(3);

            entity.Property(e => e.RevisionParent)
                  .HasColumnName("rev_parent")
                  .HasMaxLength(2);

            entity.Property(e => e.RevisionChild)
                  .HasColumnName("rev_child")
                  .HasMaxLength(2);

            entity.Property(e => e.LinkType672)
                  .HasColumnName("link_type_672")
                  .HasMaxLength(2);

            entity.Property(e => e.Status435)
                  .HasColumnName("status_435")
                  .HasMaxLength(1);

            entity.Property(e => e.Auth215)
                  .HasColumnName("auth_215")
                  .HasMaxLength(1);

            entity.Property(e => e.RpcCreator)
                  .HasColumnName("rpc_creator")
                  .HasMaxLength(6);

            // Both directions only relabel the value as UTC without shifting it. A Local 14:30 on
            // the 5th is written as 14:30 UTC, and because the column type is date it is read back
            // as midnight UTC on the 5th. Null passes through unchanged.
            entity.Property(e => e.CreateDate)
                  .HasColumnName("create_date")
                  .HasColumnType("date")
                  .HasConversion(
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : (DateTime?)null,
                      v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

            entity.Property(e => e.ParentProject)
                  .HasColumnName("parent_proj")
                  .HasMaxLength(7);

            entity.Property(e => e.ParentType410)
                  .HasColumnName("parent_type_410")
                  .HasMaxLength(3);

            // There is no HasColumnName call here, so the column name comes from the [Column]
            // attribute, linked_child_object.
            entity.Property(e => e.LinkedChildObject)
                  .HasMaxLength(9);
        });
    }
}
