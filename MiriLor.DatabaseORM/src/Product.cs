/*
 * Maps rows of the product table to Product objects for Entity Framework Core, and describes each
 * column twice: once with attributes on the properties and once in ConfigureModelBuilder, which a
 * caller hands the context's ModelBuilder while the model is built. Where both give a setting, the
 * fluent call wins, so the column names in the two places must match or the attribute has no
 * effect. Only the fluent side sets the key, string lengths, numeric precision and the UTC
 * conversion of ProductDate, so the mapping is complete only after ConfigureModelBuilder has run.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// This table name matches the ToTable call below; if only one of them is renamed, the fluent
    /// name stays in force.
    /// </summary>
    [Table("product")]
    public class Product
    {
        /// <summary>
        /// Primary key; its name follows neither the Id nor the ProductId key convention, so it
        /// becomes the key only through HasKey in ConfigureModelBuilder.
        /// </summary>
        [Column("product_seq")]
        public long ProductSequence { get; set; }

        /// <summary>
        /// The string columns are nullable reference types, so EF Core treats them as optional, and
        /// a null property is written as a database null.
        /// </summary>
        [Column("nfolio_note_620")]
        public string? NfolioNote620 { get; set; }

        [Column("note_620_t")]
        public string? Note620T { get; set; }

        [Column("product_user_id")]
        public string? ProductUserId { get; set; }

        [Column("product_nsn")]
        public string? ProductNsn { get; set; }

        [Column("universal_product_code")]
        public string? UniversalProductCode { get; set; }

        [Column("product_unspsc")]
        public string? ProductUnspsc { get; set; }

        [Column("alloc")]
        public string? AllocationCode { get; set; }

        [Column("elem")]
        public string? ElementId { get; set; }

        [Column("product_class")]
        public string? ProductClass { get; set; }

        [Column("nfolio_note_621")]
        public string? NfolioNote621 { get; set; }

        [Column("note_621_t")]
        public string? Note621T { get; set; }

        [Column("status_xxx")]
        public string? StatusXxx { get; set; }

        /// <summary>
        /// Nullable DateTime; after a load its Kind is Utc, and only the calendar day survives a
        /// round trip through the date column.
        /// </summary>
        [Column("product_date")]
        public DateTime? ProductDate { get; set; }

        [Column("composite_product_fl")]
        public string? CompositeProductFlag { get; set; }

        [Column("expiry_dated_product_fl")]
        public string? ExpiryDatedProductFlag { get; set; }

        [Column("sales_unit")]
        public string? SalesUnit { get; set; }

        [Column("purchase_unit")]
        public string? PurchaseUnit { get; set; }

        [Column("country_of_origin")]
        public string? CountryOfOrigin { get; set; }

        [Column("dangerous_goods_fl")]
        public string? DangerousGoodsFl { get; set; }

        [Column("serial_lot_fl")]
        public string? SerialLotFl { get; set; }

        [Column("flag_2")]
        public string? Flag2 { get; set; }

        [Column("flag_3")]
        public string? Flag3 { get; set; }

        /// <summary>
        /// The size and money decimals get a fixed precision and scale in ConfigureModelBuilder,
        /// which bounds the values these columns can hold.
        /// </summary>
        [Column("height")]
        public decimal? Height { get; set; }

        [Column("width")]
        public decimal? Width { get; set; }

        [Column("depth")]
        public decimal? Depth { get; set; }

        [Column("weight")]
        public decimal? Weight { get; set; }

        [Column("cost")]
        public decimal? Cost { get; set; }

        [Column("retail_price")]
        public decimal? RetailPrice { get; set; }

        [Column("value_3")]
        public decimal? Value3 { get; set; }

        [Column("value_4")]
        public decimal? Value4 { get; set; }

        [Column("value_5")]
        public decimal? Value5 { get; set; }

        /// <summary>
        /// The property is a long, but the numeric(11,0) column set in ConfigureModelBuilder holds
        /// at most 11 digits, so values above 99,999,999,999 do not fit.
        /// </summary>
        [Column("number_1")]
        public long? Number1 { get; set; }

        [Column("number_2")]
        public long? Number2 { get; set; }

        [Column("number_3")]
        public long? Number3 { get; set; }

        [Column("converted_fl")]
        public string? ConvertedFlag { get; set; }

        [Column("text_1")]
        public string? Text1 { get; set; }

        [Column("text_2")]
        public string? Text2 { get; set; }

        [Column("text_3")]
        public string? Text3 { get; set; }

        [Column("zfolio_photo_1")]
        public string? ZfolioPhoto1 { get; set; }

        [Column("zfolio_photo_2")]
        public string? ZfolioPhoto2 { get; set; }

        [Column("zfolio_photo_3")]
        public string? ZfolioPhoto3 { get; set; }

        /// <summary>
        /// Registers the whole Product mapping on the given builder; it has to run while the model
        /// is being created, because EF Core builds the model once and does not see later changes
        /// to the builder.
        /// </summary>
        public static void ConfigureModelBuilder(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Product>(entity =>
            {
                entity.ToTable("product");

                // Without this call the entity would have no key, because ProductSequence matches
                // no naming convention, and building the model would fail for an entity that is
                // not marked keyless.
                entity.HasKey(e => e.ProductSequence);

                // numeric(9,0) holds whole numbers up to 999,999,999, far less than the range of
                // long, so a sequence value of 1,000,000,000 cannot be stored.
                entity.Property(e => e.ProductSequence)
                    .HasColumnName("product_seq")
                    .HasColumnType("numeric(9,0)");

                // Each HasMaxLength sets the width of the column in characters for the model, for
                // example 9 here and 40 for the note text below.
                entity.Property(e => e.NfolioNote620)
                    .HasColumnName("nfolio_note_620")
                    .HasMaxLength(9);

                entity.Property(e => e.Note620T)
                    .HasColumnName("note_620_t")
                    .HasMaxLength(40);

                entity.Property(e => e.ProductUserId)
                    .HasColumnName("product_user_id")
                    .HasMaxLength(16);

                entity.Property(e => e.ProductNsn)
                    .HasColumnName("product_nsn")
                    .HasMaxLength(13);

                entity.Property(e => e.UniversalProductCode)
                    .HasColumnName("universal_product_code")
                    .HasMaxLength(12);

                entity.Property(e => e.ProductUnspsc)
                    .HasColumnName("product_unspsc")
                    .HasMaxLength(10);

                entity.Property(e => e.AllocationCode)
                    .HasColumnName("alloc")
                    .HasMaxLength(4);

                entity.Property(e => e.ElementId)
                    .HasColumnName("elem")
                    .HasMaxLength(4);

                entity.Property(e => e.ProductClass)
                    .HasColumnName("product_class")
                    .HasMaxLength(4);

                entity.Property(e => e.NfolioNote621)
                    .HasColumnName("nfolio_note_621")
                    .HasMaxLength(9);

                entity.Property(e => e.Note621T)
                    .HasColumnName("note_621_t")
                    .HasMaxLength(40);

                // Single-character columns such as this one and the _fl columns below each hold
                // one code character.
                entity.Property(e => e.StatusXxx)
                    .HasColumnName("status_xxx")
                    .HasMaxLength(1);

                // product_date is a date column, so only the calendar day is stored. A Local or
                // Unspecified value keeps its own calendar day and is marked as UTC before
                // writing. Values read back carry Utc kind so that the write side passes them
                // through unchanged.
                entity.Property(e => e.ProductDate)
                    .HasColumnName("product_date")
                    .HasColumnType("date")
                    .HasConversion<DateTime?>(
                        v => v.HasValue ? (v.Value.Kind == DateTimeKind.Utc ? v.Value : DateTime.SpecifyKind(v.Value.Date, DateTimeKind.Utc)) : null,
                        v => v.HasValue ? DateTime.SpecifyKind(v.Value, DateTimeKind.Utc) : null);

                entity.Property(e => e.CompositeProductFlag)
                    .HasColumnName("composite_product_fl")
                    .HasMaxLength(1);

                entity.Property(e => e.ExpiryDatedProductFlag)
                    .HasColumnName("expiry_dated_product_fl")
                    .HasMaxLength(1);

                entity.Property(e => e.SalesUnit)
                    .HasColumnName("sales_unit")
                    .HasMaxLength(2);

                entity.Property(e => e.PurchaseUnit)
                    .HasColumnName("purchase_unit")
                    .HasMaxLength(2);

                entity.Property(e => e.CountryOfOrigin)
                    .HasColumnName("country_of_origin")
                    .HasMaxLength(30);

                entity.Property(e => e.DangerousGoodsFl)
                    .HasColumnName("dangerous_goods_fl")
                    .HasMaxLength(1);

                entity.Property(e => e.SerialLotFl)
                    .HasColumnName("serial_lot_fl")
                    .HasMaxLength(1);

                entity.Property(e => e.Flag2)
                    .HasColumnName("flag_2")
                    .HasMaxLength(1);

                entity.Property(e => e.Flag3)
                    .HasColumnName("flag_3")
                    .HasMaxLength(1);

                // numeric(6,3) has three integer digits and three decimals, so the largest height,
                // width or depth is 999.999.
                entity.Property(e => e.Height)
                    .HasColumnName("height")
                    .HasColumnType("numeric(6,3)");

                entity.Property(e => e.Width)
                    .HasColumnName("width")
                    .HasColumnType("numeric(6,3)");

                entity.Property(e => e.Depth)
                    .HasColumnName("depth")
                    .HasColumnType("numeric(6,3)");

                // Weight gets two more integer digits than the dimensions, so numeric(8,3) reaches
                // 99,999.999.
                entity.Property(e => e.Weight)
                    .HasColumnName("weight")
                    .HasColumnType("numeric(8,3)");

                // The money-like columns use numeric(11,2): nine integer digits and two decimals,
                // so the largest value is 999,999,999.99.
                entity.Property(e => e.Cost)
                    .HasColumnName("cost")
                    .HasColumnType("numeric(11,2)");

                entity.Property(e => e.RetailPrice)
                    .HasColumnName("retail_price")
                    .HasColumnType("numeric(11,2)");

                entity.Property(e => e.Value3)
                    .HasColumnName("value_3")
                    .HasColumnType("numeric(11,2)");

                entity.Property(e => e.Value4)
                    .HasColumnName("value_4")
                    .HasColumnType("numeric(11,2)");

                entity.Property(e => e.Value5)
                    .HasColumnName("value_5")
                    .HasColumnType("numeric(11,2)");

                // The three numeric(11,0) columns store whole numbers only, which matches the long
                // properties, since those have no fractional part to lose.
                entity.Property(e => e.Number1)
                    .HasColumnName("number_1")
                    .HasColumnType("numeric(11,0)");

                entity.Property(e => e.Number2)
                    .HasColumnName("number_2")
                    .HasColumnType("numeric(11,0)");

                entity.Property(e => e.Number3)
                    .HasColumnName("number_3")
                    .HasColumnType("numeric(11,0)");

                entity.Property(e => e.ConvertedFlag)
                    .HasColumnName("converted_fl")
                    .HasMaxLength(1);

                // The free-text columns are limited to 20 characters each.
                entity.Property(e => e.Text1)
                    .HasColumnName("text_1")
                    .HasMaxLength(20);

                entity.Property(e => e.Text2)
                    .HasColumnName("text_2")
                    .HasMaxLength(20);

                entity.Property(e => e.Text3)
                    .HasColumnName("text_3")
                    .HasMaxLength(20);

                entity.Property(e => e.ZfolioPhoto1)
                    .HasColumnName("zfolio_photo_1")
                    .HasMaxLength(15);

                entity.Property(e => e.ZfolioPhoto2)
                    .HasColumnName("zfolio_photo_2")
                    .HasMaxLength(15);

                // This is the last of the three photo columns, each limited to 15 characters. A
                // property added to the class needs its own entry in this lambda too, or it keeps
                // only its attribute and convention-based settings.
                entity.Property(e => e.ZfolioPhoto3)
                    .HasColumnName("zfolio_photo_3")
                    .HasMaxLength(15);
            });
        }
    }
}
