/*
 * Serves two JSON endpoints that take the username and session_key claims and check them against
 * the shared BroadwayManager. Keepalive first compares the client's reported hash with the
 * server's hash of the broadway script. On a mismatch it ends the session instead of extending it.
 * Current reports whether the caller's key is still the current one and whether a broadway port is
 * assigned.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;
using DradaRex.WebUI.Services.Broadway;
using System.Security.Claims;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
public class SessionController : ControllerBase
{
    private readonly ILogger<SessionController> _logger;
    private readonly FileIntegrityService _fileIntegrityService;
    private readonly BroadwayManager _sessionManager;
    private readonly UserSessionState _sessionState;

    public SessionController(
        ILogger<SessionController> logger,
        FileIntegrityService fileIntegrityService,
        BroadwayManager sessionManager,
        UserSessionState sessionState)
    {
        _logger = logger;
        _fileIntegrityService = fileIntegrityService;
        _sessionManager = sessionManager;
        _sessionState = sessionState;
    }

    [HttpPost("/api/session/keepalive")]
    public async Task<IActionResult> KeepAlive([FromBody] KeepAliveRequest request)
    {
        var username = User.FindFirstValue(ClaimTypes.Name);
        var sessionKey = User.FindFirstValue("session_key");

        // Both claims are required, because every BroadwayManager call below is keyed by username
        // and session key together.
        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(sessionKey))
        {
            return Unauthorized();
        }

        var serverHash = await _fileIntegrityService.GetBroadwayJsHashAsync();
        // The hash comparison is an exact, case-sensitive string match; any difference counts as a
        // mismatch.
        if (request.Hash != serverHash)
        {
            _logger.LogWarning(
                "Session Tampering detected for user {Username}. Client hash {ClientHash} does not match server hash {ServerHash}. Terminating session.",
                username,
                request.Hash,
                serverHash);

            var terminated = _sessionManager.TerminateSession(
                username,
                sessionKey,
                "Your session was ended after a client integrity check failed.");

            // 409 tells the client its session was ended for the mismatch; 401 means the key did
            // not match a session to end.
            return terminated ? Conflict("Client file mismatch.") : Unauthorized();
        }

        // The 401 branch is taken when BroadwayManager reports the key is no longer the current
        // session for this user.
        return _sessionManager.KeepAlive(username, sessionKey) ? Ok() : Unauthorized();
    }

    [HttpGet("/api/session/current")]
    public IActionResult Current()
    {
        var username = User.FindFirstValue(ClaimTypes.Name);
        var sessionKey = User.FindFirstValue("session_key");

        if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(sessionKey) ||
            !_sessionManager.IsCurrentSession(username, sessionKey))
        {
            // A valid login whose session key has been superseded also gets 401 here, not a
            // response with IsActive false.
            return Unauthorized();
        }

        // ActiveDatabase comes straight from the claim and is null when the claim is absent.
        return Ok(new CurrentSessionResponse
        {
            Username = username,
            IsActive = _sessionManager.GetPort(username) != 0,
            ActiveDatabase = User.FindFirstValue("active_database")
        });
    }
}
