/*
 * Stores session reaper limits (hard session cap, inactivity timeout and heartbeat settings)
 * posted by a signed-in user. Checks run in order: no name gives Unauthorized, a non-member of
 * sys_admins gets Forbid, and only then are the options written through the shared config service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Security;
using MiriLor.ZendazaSystem.Services;

namespace DradaRex.WebUI.Controllers;

/// <summary>
/// With ApiController, a request body that fails to bind is answered with 400 before Save runs.
/// </summary>
[ApiController]
[Authorize]
[Route("api/session-reaper")]
public class SessionReaperController : ControllerBase
{
    private readonly SystemConfigService _config;
    private readonly IGroupPermissionEngine _groups;

    public SessionReaperController(SystemConfigService config, IGroupPermissionEngine groups)
    {
        _config = config;
        _groups = groups;
    }

    [HttpPost]
    public async Task<IActionResult> Save([FromBody] SessionReaperSettings settings)
    {
        // The class-level Authorize still admits identities without a name, so this separate check
        // is needed.
        var username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username))
        {
            return Unauthorized();
        }

        // Saving limits requires sys_admins membership; being signed in alone gets Forbid.
        if (!_groups.IsInGroup(username, UserGroups.SysAdmin))
        {
            return Forbid();
        }

        // Request fields map one to one onto the stored options; hours, minutes and seconds are
        // passed unchanged.
        await _config.SaveSessionReaperOptionsAsync(new SessionReaperOptions
        {
            HardSessionCap_Enabled = settings.HardSessionCapEnabled,
            HardSessionCap_Hours = settings.HardSessionCapHours,
            InactivityTimeout_Enabled = settings.InactivityTimeoutEnabled,
            InactivityTimeout_Minutes = settings.InactivityTimeoutMinutes,
            HeartBeat_Enabled = settings.HeartBeatEnabled,
            HeartBeat_Interval_Minutes = settings.HeartBeatIntervalMinutes,
            HeartBeat_GracePeriod_Seconds = settings.HeartBeatGracePeriodSeconds
        });

        // Returns an empty 200; the stored values are not echoed back.
        return Ok();
    }
}
