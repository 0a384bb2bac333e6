/*
 * Maps the current SessionReaperOptions onto the SessionReaperSettings record that the client
 * editor binds, and renders SessionReaperEditor behind a guard for UserGroups.SysAdmin.
 */
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Contracts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Options;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

/// <summary>The [SessionReaper] settings of the INI file, for sys_admins.</summary>
public class SessionReaperManagement : ComponentBase
{
    /// <summary>
    /// IOptionsSnapshot is computed once per request scope, and Program.cs loads the INI file with
    /// reloadOnChange, so a page opened after a save shows the saved values.
    /// </summary>
    [Inject]
    private IOptionsSnapshot<SessionReaperOptions> Options { get; set; } = default!;

    private SessionReaperSettings? _settings;

    protected override void OnInitialized()
    {
        var options = Options.Value;
        // Each underscored option maps to one property by hand, so a setting added to either type
        // has to be added here too.
        _settings = new SessionReaperSettings
        {
            HardSessionCapEnabled = options.HardSessionCap_Enabled,
            HardSessionCapHours = options.HardSessionCap_Hours,
            InactivityTimeoutEnabled = options.InactivityTimeout_Enabled,
            InactivityTimeoutMinutes = options.InactivityTimeout_Minutes,
            HeartBeatEnabled = options.HeartBeat_Enabled,
            HeartBeatIntervalMinutes = options.HeartBeat_Interval_Minutes,
            HeartBeatGracePeriodSeconds = options.HeartBeat_GracePeriod_Seconds
        };
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        ManagementSection.Render<SessionReaperEditor>(builder, UserGroups.SysAdmin, "InitialSettings", _settings);
}
