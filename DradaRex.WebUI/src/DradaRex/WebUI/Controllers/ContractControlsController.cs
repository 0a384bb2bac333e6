/*
 * Exposes the contract's licence limit and expiration date as a JSON API for authenticated users.
 * Both actions first align the user's session state with their active database through
 * UserSessionState, then read or write through ZendazaContractControlsService, so the values
 * touched belong to whichever database that sync selects. Reading builds a
 * ContractControlsSettings from the stored values, and saving writes both fields.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;
using MiriLor.DatabaseORM;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/contract-controls")]
public class ContractControlsController : ControllerBase
{
    private readonly ZendazaContractControlsService _controls;
    private readonly UserSessionState _sessionState;
    private readonly ZendazaDbContextFactory _dbFactory;
    private readonly IGroupPermissionEngine _groups;

    public ContractControlsController(
        ZendazaContractControlsService controls,
        UserSessionState sessionState,
        ZendazaDbContextFactory dbFactory,
        IGroupPermissionEngine groups)
    {
        _controls = controls;
        _sessionState = sessionState;
        _dbFactory = dbFactory;
        _groups = groups;
    }

    [HttpGet]
    public async Task<ActionResult<ContractControlsSettings>> Get()
    {
        // The sync must run before BuildAsync so the values come from the user's current database.
        await SyncActiveDatabaseAsync();
        return Ok(await BuildAsync());
    }

    [HttpPost]
    public async Task<IActionResult> Save([FromBody] ContractControlsSettings settings)
    {
        var username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username)) return Unauthorized();
        // Only members of zendaza_admins can change limits; reading via Get needs only
        // authentication.
        if (!_groups.IsInGroup(username, UserGroups.ZendazaAdmin)) return Forbid();

        await SyncActiveDatabaseAsync();
        await _controls.SetLicenseLimitAsync(settings.LicenseLimit);
        // The date is stored as yyyy-MM-dd text, and a null ExpirationDate is stored as an empty
        // string.
        await _controls.SetLicenseExpirationDateAsync(settings.ExpirationDate?.ToString("yyyy-MM-dd") ?? string.Empty);

        return Ok();
    }
    
    /// <summary>
    /// Skipped when the principal has no name, which leaves the session state as it was.
    /// </summary>
    private async Task SyncActiveDatabaseAsync()
    {
        var username = User.Identity?.Name;
        if (!string.IsNullOrEmpty(username))
            await _sessionState.SyncWithDatabaseAsync(username, _dbFactory);
    }
    private async Task<ContractControlsSettings> BuildAsync()
    {
        var limit = await _controls.GetLicenseLimitAsync();
        var expirationRaw = await _controls.GetLicenseExpirationDateAsync();
        // An empty or unparsable stored value becomes a null ExpirationDate instead of an error,
        // so an empty string written by Save reads back as no date.
        DateTime? expiration = DateTime.TryParse(expirationRaw, out var parsed) ? parsed : null;

        return new ContractControlsSettings
        {
            LicenseLimit = limit,
            ExpirationDate = expiration
        };
    }
    
}
