/*
 * Lays out each routed page as a "page" div holding a main container, with TopNav rendered first
 * and the page's content placed in an article beneath it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DradaRex.WebUI.Components.Layout;

public class MainLayout : LayoutComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "page");

        builder.OpenElement(2, "main");
        builder.AddAttribute(3, "class", "main-container");

        builder.OpenComponent<TopNav>(4);
        builder.CloseComponent();

        builder.OpenElement(5, "article");
        builder.AddAttribute(6, "class", "content");
        // Body is the routed page's own rendered content, supplied to the layout.
        builder.AddContent(7, Body);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
