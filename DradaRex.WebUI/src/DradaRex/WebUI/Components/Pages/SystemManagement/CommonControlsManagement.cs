/*
 * Reads the contract's common licence limit on the server and passes it to the WebAssembly
 * CommonControlsEditor through ManagementSection.
 */
using DradaRex.WebUI.Client.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

/// <summary>The contract's licence limit in the common database, for zendaza_admins.</summary>
public class CommonControlsManagement : ComponentBase
{
    [Inject]
    private ZendazaCdbControlsService CdbControls { get; set; } = default!;

    /// <summary>
    /// Null until the read finishes, and ManagementSection renders nothing while it is null.
    /// </summary>
    private int? _limit;

    protected override async Task OnInitializedAsync()
    {
        _limit = await CdbControls.GetLicenseLimitAsync();
    }

    /// <summary>
    /// When the int? is boxed to object, a null value becomes null, which is how ManagementSection
    /// sees that nothing has loaded yet.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        ManagementSection.Render<CommonControlsEditor>(builder, UserGroups.ZendazaAdmin, "InitialLimit", _limit);
}
