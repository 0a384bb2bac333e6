/*
 * Lets members of zendaza_admins list and edit who belongs to the sys_admins and zendaza_admins
 * groups. Every request first passes CheckAuth and then the group-name check. Reads combine group
 * members from the permission engine with all usernames in the login database. Writes apply
 * additions, then removals, skipping protected accounts on removal.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using DradaRex.WebUI.Contracts;
using MiriLor.DatabaseORM;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/user-groups")]
public class UserGroupsController : ControllerBase
{
    private readonly IGroupPermissionEngine _groups;
    private readonly LoginDbContext _loginDb;

    public UserGroupsController(IGroupPermissionEngine groups, LoginDbContext loginDb)
    {
        _groups = groups;
        _loginDb = loginDb;
    }

    [HttpGet("{group}")]
    public async Task<ActionResult<GroupMembership>> Get(string group)
    {
        // Both reading and changing membership require zendaza_admins, checked before the group name
        // is validated.
        var denied = CheckAuth();
        if (denied is not null) return denied;
        // Only sys_admins and zendaza_admins can be listed or edited; any other name is a BadRequest.
        if (!IsKnownGroup(group)) return BadRequest("Unknown group.");

        return Ok(await BuildAsync(group));
    }

    [HttpPost("{group}")]
    public IActionResult Update(string group, [FromBody] GroupMembershipUpdate update)
    {
        var denied = CheckAuth();
        if (denied is not null) return denied;
        if (!IsKnownGroup(group)) return BadRequest("Unknown group.");

        // Additions run before removals, so a name in both lists ends up removed, unless it is
        // protected.
        foreach (var username in update.Add)
        {
            _groups.AddUserToGroup(username, group);
        }

        foreach (var username in update.Remove)
        {
            // Names are lowercased before the protected lookup; protection applies only to
            // removal, not to being added.
            if (ProtectedUsers.Values.Contains(username.ToLower()))
            {
                continue;
            }
            _groups.RemoveUserFromGroup(username, group);
        }

        return Ok();
    }

    private ActionResult? CheckAuth()
    {
        var actor = User.Identity?.Name;
        if (string.IsNullOrEmpty(actor)) return Unauthorized();

        // Group management is a zendaza_admins capability.
        if (!_groups.IsInGroup(actor, UserGroups.ZendazaAdmin)) return Forbid();
        // Null means the caller may proceed; any non-null result is returned to the client as-is.
        return null;
    }

    private static bool IsKnownGroup(string group) => group is UserGroups.SysAdmin or UserGroups.ZendazaAdmin;

    private async Task<GroupMembership> BuildAsync(string group)
    {
        // Every username in ShadowTables is a candidate, whether or not it has ever been in a
        // group.
        var allUsers = await _loginDb.ShadowTables.Select(u => u.Username).ToListAsync();

        var members = _groups.GetUsersInGroup(group).OrderBy(u => u).ToList();

        // Except also drops duplicates. For example, users {carol, alice, bob} with member {bob}
        // give available [alice, carol].
        var available = allUsers.Except(members).OrderBy(u => u).ToList();

        return new GroupMembership
        {
            Members = members,
            AvailableUsers = available
        };
    }
}
