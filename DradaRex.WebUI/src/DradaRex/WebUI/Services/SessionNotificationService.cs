/*
 * Keeps each ended session key with its reason in a thread-safe map, and pushes the same notice to
 * that key's SignalR group. IsTerminated lets later requests read the reason.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.SignalR;
using DradaRex.WebUI.Hubs;

namespace DradaRex.WebUI.Services;

/// <summary>
/// Remembers which session keys were ended and why, and pushes the end to that session's
/// browsers through SessionNotificationHub (js/session-notifications.js).
/// </summary>
public sealed class SessionNotificationService
{
    /// <summary>
    /// Entries are never removed, so a key stays ended for the life of the service. A second end of
    /// the same key overwrites the earlier reason.
    /// </summary>
    private readonly ConcurrentDictionary<string, SessionTerminationNotice> _terminated = new();
    private readonly IHubContext<SessionNotificationHub> _hub;

    public SessionNotificationService(IHubContext<SessionNotificationHub> hub)
    {
        _hub = hub;
    }

    public bool IsTerminated(string? sessionKey, out string reason)
    {
        reason = string.Empty;
        if (sessionKey is null || !_terminated.TryGetValue(sessionKey, out var notice))
            return false;

        reason = notice.Reason;
        return true;
    }

    public void NotifyTerminated(string sessionKey, string reason)
    {
        var notice = new SessionTerminationNotice(sessionKey, reason);
        _terminated[sessionKey] = notice;
        // The send is not awaited, so callers holding a lock do not wait for browsers. The stored
        // notice is already in place for IsTerminated.
        _ = _hub.Clients.Group(SessionNotificationHub.GroupName(sessionKey)).SendAsync("SessionTerminated", notice);
    }
}
