/*
 * MVC action filter that loads an authenticated user's principal into UserSessionState before each
 * action runs. Anonymous requests leave the state untouched, and nothing happens after the action.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using DradaRex.WebUI.Services;

namespace DradaRex.WebUI.Filters;

public sealed class HydrateSessionStateFilter : IActionFilter
{
    private readonly UserSessionState _sessionState;

    public HydrateSessionStateFilter(UserSessionState sessionState)
    {
        _sessionState = sessionState;
    }

    public void OnActionExecuting(ActionExecutingContext context)
    {
        if (context.HttpContext.User?.Identity?.IsAuthenticated == true)
            _sessionState.Hydrate(context.HttpContext.User);
    }

    public void OnActionExecuted(ActionExecutedContext context)
    {
    }
}
