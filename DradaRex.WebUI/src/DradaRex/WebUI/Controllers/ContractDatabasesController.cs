using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using MiriLor.DatabaseORM.Utilities;
using MiriLor.ZendazaSystem.Security;
using MiriLor.Provisioning.Client;
using MiriLor.Provisioning.Contracts;

namespace DradaRex.WebUI.Controllers;

/// <summary>
/// Lists, creates (bootstrapping a brand-new database's ACCESS group + first-time tables
/// through the provisioning service) and renames the zendaza contract databases.
/// </summary>
[ApiController]
[Authorize]
[Route("api/contract-databases")]
public class ContractDatabasesController : ControllerBase
{
    private readonly IGroupPermissionEngine _groups;
    private readonly ProvisioningClient _provisioning;

    public ContractDatabasesController(IGroupPermissionEngine groups, ProvisioningClient provisioning)
    {
        _groups = groups;
        _provisioning = provisioning;
    }

    // Available to any authenticated WebUI user (the database picker needs the list);
    // only creating/renaming is admin-gated below.
    [HttpGet]
    public ActionResult<List<ContractDatabaseInfo>> Get()
    {
        var databases = DatabaseInformation.GetContractDatabases()
            .Select(d => new ContractDatabaseInfo { Database = d.Database, Name = d.Name })
            .ToList();
        return Ok(databases);
    }

    [HttpPost]
    public async Task<IActionResult> Save([FromBody] List<ContractDatabaseInfo> databases, CancellationToken cancellationToken)
    {
        string? username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username))
        {
            return Unauthorized();
        }
        // Only members of zendaza_admins may change the list; the check runs before anything is read
        // or written.
        if (!_groups.IsInGroup(username, UserGroups.ZendazaAdmin))
        {
            return Forbid();
        }

        var existing = DatabaseInformation.GetContractDatabases();
        // Comparison ignores case, so a name differing only in case from an existing database
        // counts as known, not as an addition.
        var known = existing.Select(d => d.Database).ToHashSet(StringComparer.OrdinalIgnoreCase);

        // A genuinely new database name needs its ACCESS group + first-time tables created
        // programmatically; that work belongs to the provisioning service, which figures out
        // for itself what is and isn't already done for a given database. So: refuse the whole
        // save if provisioning isn't available, before anything at all is persisted.
        var additions = databases.Where(d => !known.Contains(d.Database)).ToList();
        if (additions.Count > 0 && !await _provisioning.IsAvailableAsync(cancellationToken))
        {
            return StatusCode(StatusCodes.Status503ServiceUnavailable,
                "The provisioning service is not running, so new contract databases cannot be created. " +
                "Renames and removals were not applied either.");
        }

        try
        {
            // Only entries already known are persisted here; new databases are left out of this
            // list and reach the provisioning service only after this save has succeeded.
            DatabaseInformation.SaveContractDatabases(
                databases.Where(d => known.Contains(d.Database))
                         .Select(d => new ContractDatabase { Database = d.Database, Name = d.Name })
                         .ToList());
        }
        catch (ArgumentException ex)
        {
            return BadRequest(ex.Message);
        }
        catch (IOException)
        {
            return StatusCode(StatusCodes.Status500InternalServerError, "The contract database list could not be saved.");
        }

        // Submissions run one at a time in list order. A fault stops the loop, so earlier
        // additions stay submitted while later ones are never sent.
        var tickets = new List<ProvisioningTicket>();
        foreach (var addition in additions)
        {
            try
            {
                OperationHandle handle = await _provisioning.SubmitConvergeAsync(new ConvergeDatabaseRequest
                {
                    RequestId   = $"webui:{addition.Database}",
                    Database    = addition.Database,
                    DisplayName = addition.Name,
                    RequestedBy = username
                }, cancellationToken);
                tickets.Add(new ProvisioningTicket
                {
                    Database        = addition.Database,
                    Name            = addition.Name,
                    OperationId     = handle.OperationId,
                    WasAlreadyRunning = !handle.IsNewOperation
                });
            }
            catch (ProvisioningException ex)
            {
                // The saved list is not rolled back here, so renames already applied remain when
                // an addition fails.
                return StatusCode(StatusCodeFor(ex.Fault.Code), $"{addition.Database} could not be provisioned: {ex.Fault.Message}");
            }
        }

        return Ok(new SaveContractDatabasesResponse { Provisioning = tickets });
    }

    /// <summary>
    /// Asks the provisioning service where a still-running attach/converge is up to, so the
    /// client can show progress and notice it has finished — provisioning may outlast any one
    /// browser's connection, so it's polled rather than awaited inline.
    /// </summary>
    [HttpGet("provisioning/{operationId}")]
    public async Task<ActionResult<ProvisioningProgress>> GetProvisioning(string operationId, CancellationToken cancellationToken)
    {
        string? username = User.Identity?.Name;
        if (string.IsNullOrEmpty(username))
        {
            return Unauthorized();
        }
        // Progress polling carries the same admin check as saving.
        if (!_groups.IsInGroup(username, UserGroups.ZendazaAdmin))
        {
            return Forbid();
        }

        try
        {
            OperationStatus status = await _provisioning.GetOperationAsync(operationId, cancellationToken);
            // These three states end an operation; any other state means it is still running.
            bool finished = status.State is OperationState.Succeeded or OperationState.Failed
                or OperationState.Rejected;
            return Ok(new ProvisioningProgress
            {
                OperationId = status.OperationId,
                Database    = status.Database,
                State       = status.State.ToString(),
                CurrentStep = finished ? null : status.CurrentStep?.ToString(),
                Message     = status.Fault?.Message,
                IsFinished  = finished,
                Steps       = status.Outcomes.Select(o => new ProvisioningStepLine
                               {
                                   Step   = o.Step.ToString(),
                                   State  = o.After.ToString(),
                                   Detail = o.Message
                               }).ToList()
            });
        }
        catch (ProvisioningException ex)
        {
            return StatusCode(StatusCodeFor(ex.Fault.Code), ex.Fault.Message);
        }
    }

    /// <summary>
    /// Maps provisioning fault codes to HTTP status: authorization faults become 403, a bad request
    /// 400, conflicts and an unavailable database 409, anything else 500.
    /// </summary>
    private static int StatusCodeFor(ProvisioningFaultCode code) => code switch
    {
        ProvisioningFaultCode.NotAuthorised                                   => StatusCodes.Status403Forbidden,
        ProvisioningFaultCode.InvalidRequest                                  => StatusCodes.Status400BadRequest,
        ProvisioningFaultCode.Conflict or ProvisioningFaultCode.InfrastructureUnavailable => StatusCodes.Status409Conflict,
        _ => StatusCodes.Status500InternalServerError
    };
}
