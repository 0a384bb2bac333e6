/*
 * Loads every username from the login database and the current members of the SysAdmin group,
 * splits them into sorted member and non-member lists, and hands them to a WebAssembly user-group
 * editor. The editor is wrapped in a component guard keyed to the ZendazaAdmin group. The initial
 * lists and protected names are fixed at initialization and passed in as starting parameters.
 */
using System.Security.Claims;
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using DradaRex.WebUI.Components;
using DradaRex.WebUI.Components.Security;
using MiriLor.DatabaseORM;
using MiriLor.DatabaseORM.Objects.Login;
using MiriLor.ZendazaSystem.Security;

namespace DradaRex.WebUI.Components.Pages.SystemManagement;

public class UserGroupManagement : ComponentBase
{
    [Inject]
    private IGroupPermissionEngine GroupEngine { get; set; } = default!;

    [Inject]
    private LoginDbContext LoginDb { get; set; } = default!;

    private readonly string[] _availableGroups = new[] { UserGroups.SysAdmin, UserGroups.ZendazaAdmin };
    private readonly string _initialGroup = UserGroups.SysAdmin;
    /// <summary>
    /// Starts as an empty object, so a render before initialization finishes passes an empty
    /// membership rather than null.
    /// </summary>
    private GroupMembership _membership = new();
    private string[] _protectedUsers = [];

    protected override async Task OnInitializedAsync()
    {
        // Protected names are lowercased here, but the member and available lists built below keep
        // their original case.
        _protectedUsers = ProtectedUsers.Values.Select(v => v.ToLower()).ToArray();

        var allUsers = await LoginDb.ShadowTables.Select(u => u.Username).ToListAsync();
        // Members come from the group engine, not the login table, so a member with no
        // shadow-table row still appears under Members.
        var currentMembers = GroupEngine.GetUsersInGroup(_initialGroup);

        // Except compares ordinally and drops duplicates: all users {alice, bob, bob} with members
        // {bob} leave AvailableUsers as {alice}.
        _membership = new GroupMembership
        {
            Members = currentMembers.OrderBy(u => u).ToList(),
            AvailableUsers = allUsers.Except(currentMembers).OrderBy(u => u).ToList()
        };
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ZendazaComponentGuard>(0);
        builder.AddComponentParameter(1, "GroupName", UserGroups.ZendazaAdmin);
        // The guard checks ZendazaAdmin, while the membership loaded above belongs to SysAdmin.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<UserGroupEditor>(3);
            content.AddComponentParameter(4, "AvailableGroups", _availableGroups);
            content.AddComponentParameter(5, "InitialGroup", _initialGroup);
            content.AddComponentParameter(6, "InitialMembership", _membership);
            content.AddComponentParameter(7, "ProtectedUsers", _protectedUsers);
            // The editor runs in WebAssembly, so every parameter passed above has to be
            // serializable to cross to the client.
            content.AddComponentRenderMode(RenderMode.InteractiveWebAssembly);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
