/*
 * Builds the contract-control settings on the server from two reads of
 * ZendazaContractControlsService, the limit and the expiry text, and passes them as
 * InitialSettings to the WebAssembly ContractControlsEditor through ManagementSection.
 */
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

/// <summary>The active database's licence limit and expiry, for zendaza_admins.</summary>
public class ContractControlsManagement : ComponentBase
{
    [Inject]
    private ZendazaContractControlsService Controls { get; set; } = default!;

    /// <summary>
    /// Stays null until both reads finish, so the editor is not rendered with half-filled settings.
    /// </summary>
    private ContractControlsSettings? _settings;

    protected override async Task OnInitializedAsync()
    {
        // The expiry comes back as text and is parsed below; the two awaits run one after the
        // other.
        var expiration = await Controls.GetLicenseExpirationDateAsync();
        // DateTime.TryParse uses the current culture here, so the stored text has to be in a form
        // that culture accepts, or it reads as no expiry.
        _settings = new ContractControlsSettings
        {
            LicenseLimit = await Controls.GetLicenseLimitAsync(),
            // Read as ContractControlsController reads it: no parseable date means no expiry.
            ExpirationDate = DateTime.TryParse(expiration, out var parsed) ? parsed : null
        };
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        ManagementSection.Render<ContractControlsEditor>(builder, UserGroups.ZendazaAdmin, "InitialSettings", _settings);
}
