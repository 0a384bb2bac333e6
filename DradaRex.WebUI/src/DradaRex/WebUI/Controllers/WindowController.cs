/*
 * Lets a signed-in user open a second broadway window. The request is refused with 409 when
 * BroadwayManager reports that a second window cannot be spawned for that user.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Services.Broadway;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/window")]
public class WindowController : ControllerBase
{
    private readonly BroadwayManager _broadway;

    public WindowController(BroadwayManager broadway)
    {
        _broadway = broadway;
    }

    [HttpPost("spawn")]
    public IActionResult Spawn()
    {
        var username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username))
        {
            return Unauthorized();
        }

        // The check comes before the spawn call; the Conflict text states the limit of two active
        // windows.
        if (!_broadway.CanSpawnSecondWindow(username))
        {
            return Conflict("You already have a second window running in this session. You are limited to a maximum of 2 active windows at a time.");
        }

        _broadway.SpawnSecondWindow(username);
        return Ok();
    }
}
