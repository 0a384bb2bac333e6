using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DradaRex.WebUI.Components.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

/// <summary>
/// The shape UserGroupManagement has, for the sections with one initial value: the client editor,
/// run in WebAssembly, inside a ZendazaComponentGuard for the group its controller checks.
/// </summary>
internal static class ManagementSection
{
    public static void Render<TEditor>(RenderTreeBuilder builder, string groupName, string parameter, object? value)
        where TEditor : IComponent
    {
        // Nothing is rendered until the section has loaded, so the editor starts from real values.
        if (value is null) return;

        builder.OpenComponent<ZendazaComponentGuard>(0);
        builder.AddComponentParameter(1, "GroupName", groupName);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<TEditor>(3);
            content.AddComponentParameter(4, parameter, value);
            content.AddComponentRenderMode(RenderMode.InteractiveWebAssembly);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
