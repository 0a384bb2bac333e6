/*
 * Lets a hierarchical grid get the rendered child content for one parent item.
 */
using Microsoft.AspNetCore.Components;

namespace DradaRex.WebUI.Components.UI.ZendazaGrid
{
    public interface IZendazaHierarchy<TItem>
    {
        RenderFragment RenderChildren(TItem parentItem);
    }
}
