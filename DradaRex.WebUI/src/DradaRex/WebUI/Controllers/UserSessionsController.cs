/*
 * Exposes a session dashboard and an endpoint for ending another user's broadway session. The
 * dashboard is built entirely by UserSessionQueryService from the calling principal. Termination
 * checks run in order: signed-in name, security level, then protected accounts. Only when all
 * three pass is the session ended.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;
using DradaRex.WebUI.Services.Broadway;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/user-sessions")]
public class UserSessionsController : ControllerBase
{
    private readonly ISecurityLevelEngine _securityLevel;
    private readonly BroadwayManager _broadway;
    private readonly UserSessionQueryService _query;

    public UserSessionsController(ISecurityLevelEngine securityLevel, BroadwayManager broadway, UserSessionQueryService query)
    {
        _securityLevel = securityLevel;
        _broadway = broadway;
        _query = query;
    }

    [HttpGet]
    public async Task<ActionResult<UserSessionDashboard>> Get()
    {
        // Any permission filtering of the dashboard happens inside the query service, since this
        // action checks nothing beyond [Authorize].
        return Ok(await _query.GetDashboardAsync(User));
    }

    [HttpPost("{username}/terminate")]
    public async Task<IActionResult> Terminate(string username)
    {
        var actor = User.Identity?.Name;
        if (string.IsNullOrEmpty(actor)) return Unauthorized();

        // Ending another user's session needs level eight (administrator) on UserSessionManagement, not
        // group membership.
        if (!await _securityLevel.HasLevelAsync(actor, SecurityFeature.UserSessionManagement, SecurityLevel.LEVEL_EIGHT))
        {
            return Forbid();
        }

        // Some accounts are protected from termination.
        if (ProtectedUsers.Values.Contains(username.ToLower()))
        {
            return Forbid();
        }

        // Unlike the keepalive path, no session key is passed; only the username and a message
        // reach BroadwayManager.
        _broadway.TerminateSession(username, "Your session has been terminated by an administrator.");
        return Ok();
    }
}
