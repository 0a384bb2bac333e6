/*
 * Maps rows of the "templates" table to Template objects for EF Core. The Table and Column
 * attributes and the fluent calls in ConfigureModelBuilder name the same columns. The fluent
 * method adds what the attributes do not: the composite key, the required key parts and a maximum
 * length for every string column. It has effect only when a caller passes in the ModelBuilder
 * while the model is being built.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace MiriLor.DatabaseORM.Objects.Contract;

/// <summary>
/// 合約範本表 (Template)
/// </summary>
[Table("templates")]
public class Template
{
    /// <summary>設租點編號</summary>
    [Column("sent_group_660")]
    public required string SentGroup660 { get; set; }

    /// <summary>範本編號</summary>
    [Column("template_id")]
    public required string TemplateId { get; set; }

    /// <summary>範本說明</summary>
    [Column("des")]
    public string? Description { get; set; }

    /// <summary>付款說明文件</summary>
    [Column("wfolio_opendoc")]
    public string? WfolioOpendoc { get; set; }

    /// <summary>修訂版次</summary>
    [Column("revision")]
    public string? Revision { get; set; }

    /// <summary>檔案格式</summary>
    [Column("file_type_441")]
    public string? FileType441 { get; set; }

    /// <summary>範本格式</summary>
    [Column("zendaza_or_user")]
    public string? ZendazaOrUser { get; set; }

    /// <summary>郵件主旨預設值</summary>
    [Column("default_subject")]
    public string? DefaultSubject { get; set; }

    /// <summary>通用與儲框起（為抽樣檢驗情境而異）地理區</summary>
    [Column("region_221")]
    public string? Region221 { get; set; }

    /// <summary>起始類型</summary>
    [Column("proj_from")]
    public string? ProjectFrom { get; set; }

    /// <summary>目的類型</summary>
    [Column("proj_to")]
    public string? ProjectTo { get; set; }

    /// <summary>換一換 OA 費用表對應程式名稱</summary>
    [Column("nfolio_note")]
    public string? NfolioNote { get; set; }

    /// <summary>問卷格式</summary>
    [Column("q_template_692")]
    public string? QuestionTemplate692 { get; set; }

    /// <summary>是否啟用</summary>
    [Column("active_fl")]
    public string? ActiveFlag { get; set; }

    /// <summary>單據性質</summary>
    [Column("document_type_491")]
    public string? DocumentType491 { get; set; }

    /// <summary>是否使用外幣</summary>
    [Column("fx_fl")]
    public string? FxFlag { get; set; }

    /// <summary>
    /// 配置 EF Core ModelBuilder
    /// </summary>
    public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Template>(entity =>
        {
            // The key is the pair (SentGroup660, TemplateId), so the same TemplateId may appear
            // once under each SentGroup660. Lookups such as Find need both values, in this order.
            entity.HasKey(e => new { e.SentGroup660, e.TemplateId });

            // Both key parts are required and short, at 5 and 3 characters. EF Core does not check
            // these lengths when saving; they shape the column type when the schema is generated,
            // and the database enforces them.
            entity.Property(e => e.SentGroup660).HasColumnName("sent_group_660").HasMaxLength(5).IsRequired();
            entity.Property(e => e.TemplateId).HasColumnName("template_id").HasMaxLength(3).IsRequired();
            // The remaining properties have no IsRequired, so they map to nullable columns. Each
            // column name here repeats the Column attribute, so a rename has to change both places
            // or the fluent name wins.
            entity.Property(e => e.Description).HasColumnName("des").HasMaxLength(30);
            entity.Property(e => e.WfolioOpendoc).HasColumnName("wfolio_opendoc").HasMaxLength(9);
            entity.Property(e => e.Revision).HasColumnName("revision").HasMaxLength(2);
            entity.Property(e => e.FileType441).HasColumnName("file_type_441").HasMaxLength(3);
            // ZendazaOrUser, ActiveFlag and FxFlag are each limited to a single character.
            entity.Property(e => e.ZendazaOrUser).HasColumnName("zendaza_or_user").HasMaxLength(1);
            entity.Property(e => e.DefaultSubject).HasColumnName("default_subject").HasMaxLength(40);
            entity.Property(e => e.Region221).HasColumnName("region_221").HasMaxLength(2);
            entity.Property(e => e.ProjectFrom).HasColumnName("proj_from").HasMaxLength(7);
            entity.Property(e => e.ProjectTo).HasColumnName("proj_to").HasMaxLength(7);
            entity.Property(e => e.NfolioNote).HasColumnName("nfolio_note").HasMaxLength(9);
            entity.Property(e => e.QuestionTemplate692).HasColumnName("q_template_692").HasMaxLength(6);
            entity.Property(e => e.ActiveFlag).HasColumnName("active_fl").HasMaxLength(1);
            entity.Property(e => e.DocumentType491).HasColumnName("document_type_491").HasMaxLength(3);
            entity.Property(e => e.FxFlag).HasColumnName("fx_fl").HasMaxLength(1);
        });
    }
}
