/*
 * Renders a two-list editor for one security group's membership: members on the left, users not in
 * the group on the right, and buttons that stage moves between them. OnInitialized and
 * OnGroupChanged load a GroupMembership through ApplyMembership, which snapshots the members as
 * the baseline for later comparison. The staging methods change only the local lists.
 * SaveGroupChanges compares those lists with the baseline, asks for typed confirmation through the
 * captured modal, and sends the added and removed users as one update. After a successful update
 * it fetches the group again. BuildRenderTree redraws everything from these fields after each
 * event.
 */
using System;
using System.Net.Http.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DradaRex.WebUI.Components.UI.Modals;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Client.Services;
using System.Security.Claims;
using Microsoft.AspNetCore.Components.Authorization;

namespace DradaRex.WebUI.Client.Components;

/// <summary>
/// Hand-written render-tree component. All UI state lives in the private fields below and is
/// rebuilt into markup by BuildRenderTree on every render.
/// </summary>
public class UserGroupEditor : ComponentBase
{
    [Parameter] public string[] AvailableGroups { get; set; } = [];
    [Parameter] public string InitialGroup { get; set; } = string.Empty;
    [Parameter] public GroupMembership InitialMembership { get; set; } = new();
    /// <summary>
    /// Matched against lowercased user names, so entries are expected in lowercase. For example,
    /// the member "Admin" is protected only if "admin" is listed here.
    /// </summary>
    [Parameter] public string[] ProtectedUsers { get; set; } = [];
    [Inject] private UserGroupsClient  Groups { get; set; } = null!;
    

    private bool _isSaving = false;
    private string _groupStatusClass = "alert-info";
    private string _groupStatusMessage = string.Empty;

    /// <summary>
    /// Assigned by the reference capture in BuildRenderTree, so it stays unset until the first
    /// render has completed.
    /// </summary>
    private ZendazaConfirmationPromptModal confirmationPromptModal;

    // Selection state
    private string _selectedGroup = string.Empty;
    private List<string> _usersInGroup = new();
    private List<string> _availableUsers = new();
    /// <summary>
    /// Baseline snapshot of the group as last loaded. It is compared against _usersInGroup to
    /// detect changes and to compute the add and remove lists on save.
    /// </summary>
    private List<string> _originalMembers = new();
    /// <summary>
    /// Selected entry in the members list. It is a candidate for removal.
    /// </summary>
    private string? _selectedLeftUser;
    /// <summary>
    /// Selected entry in the available list. It is a candidate for adding.
    /// </summary>
    private string? _selectedRightUser;
    /// <summary>
    /// Case-insensitive substring filters. They only hide rows and never clear a selection, so a
    /// selected user hidden by a filter can still be moved.
    /// </summary>
    private string _leftFilter = string.Empty;
    private string _rightFilter = string.Empty;

    protected override void OnInitialized()
    {
        _selectedGroup = this.InitialGroup;
        ApplyMembership(this.InitialMembership);
    }

    /// <summary>
    /// Copies each list with ToList so later staging never mutates the GroupMembership object that
    /// was passed in. Selections are reset because the chosen names may not exist in the new data.
    /// Any staged moves are discarded.
    /// </summary>
    private void ApplyMembership(GroupMembership membership)
    {
        _originalMembers = membership.Members.ToList();
        _usersInGroup    = membership.Members.ToList();
        _availableUsers  = membership.AvailableUsers.ToList();
        _selectedLeftUser  = null;
        _selectedRightUser = null;
    }

    /// <summary>
    /// Switching groups reloads membership from the client and throws away unsaved staging. If the
    /// event carries no value, the current group is kept and fetched again.
    /// </summary>
    private async Task OnGroupChanged(ChangeEventArgs e)
    {
        this._selectedGroup = e.Value?.ToString() ?? _selectedGroup;
        _groupStatusMessage   = string.Empty;

        var membership = await Groups.GetAsync(_selectedGroup);
        ApplyMembership(membership);
    }

    /// <summary>
    /// Moves the selected available user into the members list and re-sorts that list so the new
    /// name appears in order. Clearing the selection disables the add button until another user is
    /// picked. No protection check applies when adding.
    /// </summary>
    private void StageAddToGroup()
    {
        if (string.IsNullOrEmpty(_selectedRightUser)) return;
        _usersInGroup.Add(_selectedRightUser);
        _availableUsers.Remove(_selectedRightUser);
        _usersInGroup = _usersInGroup.OrderBy(u => u).ToList();
        _selectedRightUser = null;
        _groupStatusMessage = string.Empty;
    }

    /// <summary>
    /// Refuses to move a protected member. It sets a danger alert, keeps the selection and leaves
    /// both lists unchanged. Otherwise it mirrors StageAddToGroup in the opposite direction.
    /// </summary>
    private void StageRemoveFromGroup()
    {
        if (string.IsNullOrEmpty(_selectedLeftUser)) return;

        var userToRemove = _selectedLeftUser.ToLower();
        if (this.ProtectedUsers.Contains(userToRemove))
        {
            _groupStatusMessage = "Protected users cannot be modified through the management console.";
            _groupStatusClass   = "alert-danger";
            return;
        }
        _availableUsers.Add(_selectedLeftUser);
        _usersInGroup.Remove(_selectedLeftUser);
        _availableUsers = _availableUsers.OrderBy(u => u).ToList();
        _selectedLeftUser = null;
        _groupStatusMessage = string.Empty;
    }

    /// <summary>
    /// Compares the baseline, in the order it was received, element by element with a sorted copy
    /// of the current members. For example, with baseline [a, b], adding c and then removing c
    /// gives sorted [a, b] again, so this reports no change.
    /// </summary>
    private bool HasGroupChanges => !_originalMembers.SequenceEqual(_usersInGroup.OrderBy(u => u));

    /// <summary>
    /// The guard order matters: unchanged data returns before the modal opens, and a cancelled
    /// prompt returns before any state changes or a request is sent.
    /// </summary>
    private async Task SaveGroupChanges()
    {
        if (!HasGroupChanges) return;

        if (!await confirmationPromptModal.ShowAsync()) return;

        _isSaving              = true;
        _groupStatusMessage    = string.Empty;

        // Except is a set difference, so each name appears at most once. A user who was removed
        // and then added back appears in neither list.
        var add    = _usersInGroup.Except(_originalMembers).ToList();
        var remove = _originalMembers.Except(_usersInGroup).ToList();

        var update = new GroupMembershipUpdate { Add = add, Remove = remove };

        // On success, the group is fetched again so the baseline and both lists reflect the
        // server's state rather than the staged copy. On failure, the staged lists are kept so the
        // user can retry.
        if(await Groups.UpdateAsync(_selectedGroup, update))
        {
            // Re-fetch to reflect the confirmed server state.
            var membership = await Groups.GetAsync(_selectedGroup);
            ApplyMembership(membership);
            _groupStatusMessage = $"Group {_selectedGroup} updated successfully.";
            _groupStatusClass   = "alert-success";
        }
        else
        {
            _groupStatusMessage = "Error saving group changes.";
            _groupStatusClass   = "alert-danger";
        }

        // Cleared after both outcomes, which re-enables the save button and restores its normal
        // label.
        _isSaving = false;
    }

    /// <summary>
    /// Sequence numbers are fixed constants tied to source position, which the Blazor diff relies
    /// on. Repeated loop items reuse the same numbers, such as 15–17 for options and 45–54 for
    /// member rows. Each OpenElement must be matched by one CloseElement, so the close calls below
    /// track the nesting depth.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "user-groups");
        builder.AddAttribute(2, "class", "card border-0 shadow-sm rounded-4");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body p-4 p-md-5");
        builder.AddMarkupContent(5, "<h5 class=\"fw-bold mb-4 d-flex align-items-center\"><i class=\"fa-solid fa-users-gear text-primary me-2\"></i>\n      User Group Management\n    </h5>\n\n    ");

        // Group selector
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row g-4 mb-5");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-md-4");
        builder.AddMarkupContent(10, "<label class=\"form-label fw-bold small text-uppercase text-muted\">Security Group</label>\n        ");
        builder.OpenElement(11, "select");
        builder.AddAttribute(12, "class", "form-select border-2 shadow-none fw-bold");
        // Binds the select to _selectedGroup so the rendered choice matches the loaded group.
        // OnGroupChanged handles selection changes.
        builder.AddAttribute(13, "value", _selectedGroup);
        builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnGroupChanged));
        foreach (var group in this.AvailableGroups)
        {
            builder.OpenElement(15, "option");
            builder.AddAttribute(16, "value", group);
            builder.AddContent(17, group);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(18, "\n\n    ");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "row g-3 align-items-stretch");

        // Members of the group
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "col-md-5");
        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "d-flex flex-column h-100");
        builder.OpenElement(25, "label");
        builder.AddAttribute(26, "class", "form-label fw-bold small text-muted text-uppercase mb-2");
        builder.AddContent(27, "Members of ");
        builder.AddContent(28, _selectedGroup);
        builder.CloseElement();
        builder.AddMarkupContent(29, "\n          ");
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "input-group input-group-sm mb-3");
        builder.AddMarkupContent(32, "<span class=\"input-group-text bg-white border-2\"><i class=\"fa-solid fa-magnifying-glass opacity-50\"></i></span>\n            ");
        builder.OpenElement(33, "input");
        builder.AddAttribute(34, "type", "text");
        builder.AddAttribute(35, "class", "form-control border-2 border-start-0 shadow-none");
        builder.AddAttribute(36, "placeholder", "Filter members...");
        // Together with SetUpdatesAttributeName, this is the expanded form of
        // @bind:event="oninput". The filter updates on each keystroke, and the renderer knows that
        // the handler owns the value attribute.
        builder.AddAttribute(37, "value", BindConverter.FormatValue(_leftFilter));
        builder.AddAttribute(38, "oninput", EventCallback.Factory.CreateBinder(this, value => { _leftFilter = value; }, _leftFilter));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(39, "\n          ");
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "border-2 rounded-3 bg-light overflow-auto");
        builder.AddAttribute(42, "style", "height: 350px;");
        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "list-group list-group-flush bg-transparent");
        // An empty filter shows every member. Otherwise, names containing the text in any case are
        // shown. For example, the filter "ad" matches "Admin" and "readonly".
        var visibleMembers = _usersInGroup.Where(u => string.IsNullOrEmpty(_leftFilter) || u.Contains(_leftFilter, StringComparison.OrdinalIgnoreCase));
        foreach (var user in visibleMembers)
        {
            // Uses the same lowercase lookup as StageRemoveFromGroup, so the shield and lock icons
            // appear on exactly the rows that removal refuses.
            var isProtected = this.ProtectedUsers.Contains(user.ToLower());
            builder.OpenElement(45, "button");
            builder.AddAttribute(46, "type", "button");
            builder.AddAttribute(47, "class", "list-group-item list-group-item-action " + (user == _selectedLeftUser ? "active" : "") + " border-0 py-2 px-3 d-flex align-items-center justify-content-between");
            // Each lambda captures its own loop variable, so clicking a row selects that row's
            // user.
            builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _selectedLeftUser = user; }));
            builder.OpenElement(49, "span");
            builder.OpenElement(50, "i");
            builder.AddAttribute(51, "class", "fa-solid " + (isProtected ? "fa-user-shield text-primary" : "fa-user") + " me-2 small opacity-75");
            builder.CloseElement();
            builder.AddMarkupContent(52, "\n                    ");
            builder.AddContent(53, user);
            builder.CloseElement();
            if (isProtected)
            {
                builder.AddMarkupContent(54, "<i class=\"fa-solid fa-lock small opacity-50\" title=\"Protected User\"></i>");
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(55, "\n\n      \n      ");

        // Move buttons
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "col-md-2 d-flex flex-column justify-content-center");
        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "d-grid gap-3 px-md-3 mt-4 mt-md-5");
        builder.OpenElement(60, "button");
        builder.AddAttribute(61, "class", "btn btn-outline-primary border-2 shadow-sm py-3");
        builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StageAddToGroup));
        // The add button is disabled until a right-hand user is selected. The remove button below
        // is gated in the same way by the left-hand selection, which matches the early returns in
        // the staging methods.
        builder.AddAttribute(63, "disabled", string.IsNullOrEmpty(_selectedRightUser));
        builder.AddAttribute(64, "title", "Stage Add to Group");
        builder.AddMarkupContent(65, "<i class=\"fa-solid fa-chevron-left d-none d-md-inline\"></i>\n            <i class=\"fa-solid fa-chevron-up d-md-none\"></i>");
        builder.CloseElement();
        builder.AddMarkupContent(66, "\n          ");
        builder.OpenElement(67, "button");
        builder.AddAttribute(68, "class", "btn btn-outline-danger border-2 shadow-sm py-3");
        builder.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StageRemoveFromGroup));
        builder.AddAttribute(70, "disabled", string.IsNullOrEmpty(_selectedLeftUser));
        builder.AddAttribute(71, "title", "Stage Remove from Group");
        builder.AddMarkupContent(72, "<i class=\"fa-solid fa-chevron-right d-none d-md-inline\"></i>\n            <i class=\"fa-solid fa-chevron-down d-md-none\"></i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(73, "\n\n      \n      ");

        // Available users
        builder.OpenElement(74, "div");
        builder.AddAttribute(75, "class", "col-md-5");
        builder.OpenElement(76, "div");
        builder.AddAttribute(77, "class", "d-flex flex-column h-100");
        builder.AddMarkupContent(78, "<label class=\"form-label fw-bold small text-muted text-uppercase mb-2\">Available Users</label>\n          ");
        builder.OpenElement(79, "div");
        builder.AddAttribute(80, "class", "input-group input-group-sm mb-3");
        builder.AddMarkupContent(81, "<span class=\"input-group-text bg-white border-2\"><i class=\"fa-solid fa-magnifying-glass opacity-50\"></i></span>\n            ");
        builder.OpenElement(82, "input");
        builder.AddAttribute(83, "type", "text");
        builder.AddAttribute(84, "class", "form-control border-2 border-start-0 shadow-none");
        builder.AddAttribute(85, "placeholder", "Filter available...");
        builder.AddAttribute(86, "value", BindConverter.FormatValue(_rightFilter));
        builder.AddAttribute(87, "oninput", EventCallback.Factory.CreateBinder(this, value => { _rightFilter = value; }, _rightFilter));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(88, "\n          ");
        builder.OpenElement(89, "div");
        builder.AddAttribute(90, "class", "border-2 rounded-3 bg-light overflow-auto");
        builder.AddAttribute(91, "style", "height: 350px;");
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "list-group list-group-flush bg-transparent");
        // Uses the same filter rule as the members list, applied to the available users with
        // _rightFilter.
        var visibleAvailable = _availableUsers.Where(u => string.IsNullOrEmpty(_rightFilter) || u.Contains(_rightFilter, StringComparison.OrdinalIgnoreCase));
        foreach (var user in visibleAvailable)
        {
            builder.OpenElement(94, "button");
            builder.AddAttribute(95, "type", "button");
            builder.AddAttribute(96, "class", "list-group-item list-group-item-action " + (user == _selectedRightUser ? "active" : "") + " border-0 py-2 px-3");
            builder.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _selectedRightUser = user; }));
            builder.AddMarkupContent(98, "<i class=\"fa-solid fa-user-plus me-2 small opacity-75\"></i>");
            builder.AddContent(99, user);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(100, "\n\n    <hr class=\"my-5 opacity-10\">\n\n    ");

        // Status and save
        builder.OpenElement(101, "div");
        builder.AddAttribute(102, "class", "d-flex flex-column flex-md-row align-items-md-center justify-content-between gap-4");
        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "flex-grow-1");
        // The alert exists only while a message is set. Staging, group changes and new saves clear
        // the message, which removes the alert.
        if (!string.IsNullOrEmpty(_groupStatusMessage))
        {
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "alert " + _groupStatusClass + " border-0 shadow-sm rounded-4 mb-0 small py-2");
            builder.OpenElement(107, "i");
            // Only the success class gets a check icon. Danger and info alerts share the info
            // icon.
            builder.AddAttribute(108, "class", "fa-solid " + (_groupStatusClass == "alert-success" ? "fa-circle-check" : "fa-circle-info") + " me-2");
            builder.CloseElement();
            builder.AddMarkupContent(109, "\n            ");
            builder.AddContent(110, _groupStatusMessage);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(111, "\n      ");
        builder.OpenElement(112, "div");
        builder.AddAttribute(113, "class", "text-end");
        builder.OpenElement(114, "button");
        builder.AddAttribute(115, "class", "btn btn-primary btn-lg px-5 rounded-pill shadow-sm fw-bold");
        builder.AddAttribute(116, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SaveGroupChanges));
        // Disabled when nothing has changed or a save is in progress. This blocks a second submit
        // while the first awaits the modal or the server.
        builder.AddAttribute(117, "disabled", !HasGroupChanges || _isSaving);
        if (_isSaving)
        {
            builder.AddMarkupContent(118, "<span class=\"spinner-border spinner-border-sm me-2\" role=\"status\" aria-hidden=\"true\"></span>\n            ");
            builder.AddMarkupContent(119, "<span>Applying...</span>");
        }
        else
        {
            builder.AddMarkupContent(120, "<i class=\"fa-solid fa-users me-2\"></i>\n            ");
            builder.AddMarkupContent(121, "<span>Update Group Members</span>");
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(122, "\n\n");

        // Confirmation prompt
        builder.OpenComponent<ZendazaConfirmationPromptModal>(123);
        builder.AddComponentParameter(124, "Title", "Confirm Security Change");
        builder.AddComponentParameter(125, "Message", "These changes will update user permissions and impact system access. Are you sure you wish to proceed?");
        builder.AddComponentParameter(126, "ConfirmationWord", "apply");
        builder.AddComponentParameter(127, "ConfirmButtonText", "Apply Changes");
        builder.AddComponentReferenceCapture(128, component => confirmationPromptModal = (ZendazaConfirmationPromptModal)component);
        builder.CloseComponent();
    }
}
