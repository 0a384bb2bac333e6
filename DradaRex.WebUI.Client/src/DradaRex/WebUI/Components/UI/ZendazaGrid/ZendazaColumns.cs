using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DradaRex.WebUI.Components.UI.ZendazaGrid
{
    /// <summary>
    /// Renders its content after the components before it were set up; ZendazaGrid puts its table
    /// here so that the columns in its ChildContent have registered first.
    /// </summary>
    public sealed class ZendazaGridDefer : ComponentBase
    {
        [Parameter] public RenderFragment? ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
    }

    /// <summary>
    /// A column of the enclosing ZendazaGrid. It renders nothing itself; the grid asks it for each cell.
    /// </summary>
    public abstract class ZendazaColumnBase<TItem> : ComponentBase, IDisposable
    {
        [CascadingParameter] public ZendazaGrid<TItem> Grid { get; set; } = default!;

        [Parameter] public string? Title { get; set; }

        [Parameter] public string? CellClass { get; set; }

        internal virtual string? HeaderCss => null;

        internal virtual string? CellCss => CellClass;

        internal abstract void RenderCell(RenderTreeBuilder builder, TItem item);

        protected override void OnInitialized() => Grid.AddColumn(this);

        public void Dispose() => Grid.RemoveColumn(this);
    }

    /// <summary>A column showing one property of the item as text.</summary>
    public sealed class ZendazaPropertyColumn<TItem, TProp> : ZendazaColumnBase<TItem>
    {
        [Parameter] public Func<TItem, TProp> Property { get; set; } = default!;

        [Parameter] public string? HeaderClass { get; set; }

        internal override string? HeaderCss => HeaderClass;

        internal override void RenderCell(RenderTreeBuilder builder, TItem item) => builder.AddContent(0, Property(item));
    }

    /// <summary>A column rendering its ChildContent for each item; Align is start, center or end.</summary>
    public sealed class ZendazaTemplateColumn<TItem> : ZendazaColumnBase<TItem>
    {
        [Parameter] public string? Align { get; set; }

        [Parameter] public RenderFragment<TItem> ChildContent { get; set; } = default!;

        internal override string? HeaderCss => Align is null ? null : "text-" + Align;

        internal override string? CellCss => $"{HeaderCss} {CellClass}".Trim();

        internal override void RenderCell(RenderTreeBuilder builder, TItem item) => builder.AddContent(0, ChildContent(item));
    }

    /// <summary>Rows rendered beneath each grid item, one ChildContent per child that ItemSelector gives.</summary>
    public sealed class ZendazaHierarchy<TItem, TChild> : ComponentBase, IZendazaHierarchy<TItem>, IDisposable
    {
        [CascadingParameter] public ZendazaGrid<TItem> Grid { get; set; } = default!;

        [Parameter] public Func<TItem, IEnumerable<TChild>> ItemSelector { get; set; } = default!;

        [Parameter] public RenderFragment<TChild> ChildContent { get; set; } = default!;

        protected override void OnInitialized() => Grid.SetHierarchy(this);

        public RenderFragment RenderChildren(TItem parentItem) => builder =>
        {
            foreach (var child in ItemSelector(parentItem))
            {
                builder.AddContent(0, ChildContent(child));
            }
        };

        public void Dispose() => Grid.SetHierarchy(null);
    }
}
