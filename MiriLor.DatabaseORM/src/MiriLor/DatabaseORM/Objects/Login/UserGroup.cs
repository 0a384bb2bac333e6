/*
 * Maps one row that links a group id to a user id, with navigations to the GroupTable and
 * PasswdTable rows those ids reference. The static ConfigureModelBuilder registers the same table
 * and column names on a ModelBuilder that the caller passes in.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Login;

/// <summary>
/// 用户组 Object
/// </summary>
[Table("usergroups")]
public class UserGroup
{
    /// <summary>获取或设置 GID</summary>
    [Column("gid")]
    public Int32 Gid { get; set; }

    /// <summary>获取或设置 GroupTable</summary>
    public GroupTable GroupTable { get; set; }

    /// <summary>获取或设置 UID</summary>
    [Column("uid")]
    public Int32 Uid { get; set; }

    /// <summary>获取或设置 PasswdTable</summary>
    public PasswdTable PasswdTable { get; set; }

    // ==================== Fluent API 配置 ====================

    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<UserGroup>(entity =>
        {
            entity.ToTable("usergroups");

            // The composite key lets a user belong to many groups and a group hold many users,
            // while each (gid, uid) pair can appear only once.
            entity.HasKey(e => new
            {
                e.Gid,
                e.Uid,
            });

            entity.Property(e => e.Gid)
                .HasColumnName("gid")
                .IsRequired();

            // The relationships below use Restrict, so deleting a group or user still referenced
            // here fails until these rows are removed.
            entity.Property(e => e.Uid)
                .HasColumnName("uid")
                .IsRequired();

            // 多对一: UserGroup.GroupTable -> GroupTable
            entity.HasOne(e => e.GroupTable)
                .WithMany()
                .HasForeignKey(e => e.Gid)
                .OnDelete(DeleteBehavior.Restrict);

            // 多对一: UserGroup.PasswdTable -> PasswdTable
            entity.HasOne(e => e.PasswdTable)
                .WithMany()
                .HasForeignKey(e => e.Uid)
                .OnDelete(DeleteBehavior.Restrict);
        });
    }
}
