/*
 * Serves the contract-database picker: the GET refreshes the caller's session state before
 * reporting the database list and the active database, and the switch POST passes the chosen
 * database to the authentication service and returns its success flag.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Utilities;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/database")]
public class DatabaseController : ControllerBase
{
    private readonly AuthenticationService _auth;
    private readonly UserSessionState _sessionState;
    private readonly ZendazaDbContextFactory _dbFactory;

    public DatabaseController(AuthenticationService auth, UserSessionState sessionState, ZendazaDbContextFactory dbFactory)
    {
        _auth = auth;
        _sessionState = sessionState;
        _dbFactory = dbFactory;
    }

    [HttpGet]
    public async Task<ActionResult<DatabaseList>> Get()
    {
        string? username = User.Identity?.Name;
        if (!string.IsNullOrEmpty(username))
        {
            // The sync runs before ActiveDatabase is read so that Current reflects the stored
            // choice; with no identity name it is skipped and Current comes from whatever the
            // session already holds.
            await _sessionState.SyncWithDatabaseAsync(username, _dbFactory);
        }
        var databases = DatabaseInformation.GetContractDatabases()
            .Select(d => new ContractDatabaseInfo { Database = d.Database, Name = d.Name })
            .ToList();
        // Current is an empty string, not null, when no database is active.
        return Ok(new DatabaseList
        {
            Databases = databases,
            Current = _sessionState.ActiveDatabase ?? string.Empty
        });
    }

    [HttpPost("switch")]
    public async Task<ActionResult<bool>> Switch([FromBody] SwitchDatabaseRequest request)
    {
        string? username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username))
        {
            return Unauthorized();
        }
        if (string.IsNullOrWhiteSpace(request?.Database))
        {
            return BadRequest();
        }
        // The flag goes back with status 200 either way, so a failed switch answers Ok(false)
        // rather than an error status.
        bool ok = await _auth.SwitchDatabaseAsync(username, request.Database);
        return Ok(ok);
    }
}
