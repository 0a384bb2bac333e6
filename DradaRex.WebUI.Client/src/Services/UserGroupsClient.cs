/*
 * Reads a group's members and the users who could join it, and sends changes as lists of names to
 * add and to remove, both at one URL per group with the name escaped.
 */
using System.Net.Http.Json;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the group membership endpoints.</summary>
public sealed class UserGroupsClient
{
    private readonly HttpClient _http;

    public UserGroupsClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<GroupMembership> GetAsync(string group) =>
        await _http.GetFromJsonAsync<GroupMembership>($"/api/user-groups/{Uri.EscapeDataString(group)}") ?? new GroupMembership();

    /// <summary>
    /// Only the status code counts; true means the server accepted the update.
    /// </summary>
    public async Task<bool> UpdateAsync(string group, GroupMembershipUpdate update) =>
        (await _http.PostAsJsonAsync($"/api/user-groups/{Uri.EscapeDataString(group)}", update)).IsSuccessStatusCode;
}
