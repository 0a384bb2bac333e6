/*
 * Checks group membership through IGroupPermissionEngine each time parameters are set, and renders
 * the child content only when the check passes; ZendazaPageGuard reuses the same result to
 * redirect.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Security;

/// <summary>
/// Renders its ChildContent only for a signed-in member of GroupName; others see nothing.
/// </summary>
public class ZendazaComponentGuard : ComponentBase
{
    [Inject]
    private AuthenticationStateProvider AuthState { get; set; } = default!;

    [Inject]
    private IGroupPermissionEngine Groups { get; set; } = default!;

    [Parameter]
    public string GroupName { get; set; } = string.Empty;

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>
    /// Protected so that subclasses such as ZendazaPageGuard read the same result. It is false
    /// until the first check completes, so nothing renders while the check is still pending.
    /// </summary>
    protected bool InGroup { get; private set; }

    protected override async Task OnParametersSetAsync()
    {
        var username = (await AuthState.GetAuthenticationStateAsync()).User.Identity?.Name;
        // An anonymous user has no name and is refused without the engine being asked.
        InGroup = !string.IsNullOrEmpty(username) && Groups.IsInGroup(username, GroupName);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (InGroup)
            builder.AddContent(0, ChildContent);
    }
}
