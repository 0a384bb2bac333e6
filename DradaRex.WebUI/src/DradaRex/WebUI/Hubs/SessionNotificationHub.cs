/*
 * SignalR hub that adds each authenticated connection to a group named from its session_key claim,
 * for example session:abc for key abc, so messages can target one sign-in session; connections
 * without that claim are aborted.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;

namespace DradaRex.WebUI.Hubs;

[Authorize]
public sealed class SessionNotificationHub : Hub
{
    public static string GroupName(string sessionKey) => $"session:{sessionKey}";

    public override async Task OnConnectedAsync()
    {
        var sessionKey = Context.User?.FindFirstValue("session_key");
        if (string.IsNullOrWhiteSpace(sessionKey))
        {
            Context.Abort();
            return;
        }

        await Groups.AddToGroupAsync(Context.ConnectionId, GroupName(sessionKey));
        await base.OnConnectedAsync();
    }
}
