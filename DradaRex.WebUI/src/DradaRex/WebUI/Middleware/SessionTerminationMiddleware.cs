/*
 * Runs on each request and turns away authenticated requests whose sign-in session is no longer
 * valid. A session is invalid when SessionNotificationService reports its session_key as
 * terminated, or otherwise when BroadwayManager does not treat it as the user's current session.
 * Browser page loads are redirected to /session-terminated, and other requests get a 401 with the
 * reason in an X-Session-Terminated header; in both cases the rest of the pipeline does not run.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using DradaRex.WebUI.Services;
using DradaRex.WebUI.Services.Broadway;

namespace DradaRex.WebUI.Middleware;

public class SessionTerminationMiddleware
{
    private readonly RequestDelegate _next;

    public SessionTerminationMiddleware(RequestDelegate next)
    {
        _next = next;
    }

    public async Task InvokeAsync(
        HttpContext context,
        SessionNotificationService terminations,
        BroadwayManager broadway)
    {
        // These paths pass through unchecked, so a rejected user can still log out, sign in again
        // and see the termination page without a redirect loop.
        if (context.Request.Path.StartsWithSegments("/account") ||
            context.Request.Path.StartsWithSegments("/login") ||
            context.Request.Path.StartsWithSegments("/session-terminated"))
        {
            await _next(context);
            return;
        }

        if (context.User.Identity?.IsAuthenticated != true)
        {
            await _next(context);
            return;
        }

        var username = context.User.Identity.Name!;
        var sessionKey = context.User.FindFirst("session_key")?.Value;
        string? terminationReason = null;

        // A recorded termination reason takes precedence over the newer-sign-in message.
        if (terminations.IsTerminated(sessionKey, out var reason))
        {
            terminationReason = reason;
        }
        else if (!broadway.IsCurrentSession(username, sessionKey))
        {
            terminationReason = "Your session was replaced by a newer sign-in.";
        }

        if (terminationReason is not null)
        {
            // Only a GET whose Accept header includes text/html counts as a page load; fetch and
            // API calls fall through to the 401 branch.
            var wantsHtmlRedirect = context.Request.Method == HttpMethods.Get &&
                                    context.Request.Headers.Accept.ToString().Contains("text/html", StringComparison.OrdinalIgnoreCase);

            if (wantsHtmlRedirect)
            {
                context.Response.Redirect("/session-terminated");
                return;
            }

            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            context.Response.Headers["X-Session-Terminated"] = new StringValues(terminationReason);
            return;
        }

        await _next(context);
    }
}
