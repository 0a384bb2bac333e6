/*
 * Handles one authenticated POST that sets the common license limit. The caller's name is checked
 * first, then membership in the Zendaza admin group, and only then is the limit written through
 * the CDB controls service.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using MiriLor.ZendazaSystem.Control;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Controllers;
    
[ApiController]
[Authorize]
[Route("api/common-controls")]
public class CommonControlsController : ControllerBase
    {
        private readonly ZendazaCdbControlsService _cdbControls;

        private readonly IGroupPermissionEngine _groups;
        
        public CommonControlsController(
            ZendazaCdbControlsService cdbControls,
            IGroupPermissionEngine groups)
        {
            _cdbControls = cdbControls;

            _groups = groups;
        }
    
        /// <summary>
        /// Sets the common limit, with no active-database sync, unlike the contract limit endpoint.
        /// </summary>
        [HttpPost("license-limit")]
        public async Task<IActionResult> SetLicenseLimit(
            [FromBody] SetLicenseLimitRequest request)
        {
            var username = User.Identity?.Name;

            // A principal with no name gets 401 before any group lookup. Only a named user outside
            // the admin group reaches the 403 from Forbid.
            if (string.IsNullOrEmpty(username))
                return Unauthorized();

            if (!_groups.IsInGroup(username, UserGroups.ZendazaAdmin))
                return Forbid();

            await _cdbControls.SetLicenseLimitAsync(
                request.Limit);

            return Ok();
        }
    }
