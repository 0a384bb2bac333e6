/*
 * Anonymous error page that records a request identifier for display. It handles GET, POST, PUT,
 * DELETE and PATCH the same way, so it works whichever of these verbs the failing request used.
 * Responses are not cached, and antiforgery checks are skipped.
 */
using System.Diagnostics;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace DradaRex.WebUI.Pages;

[AllowAnonymous]
[IgnoreAntiforgeryToken]
[ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
public sealed class ErrorModel : PageModel
{
    public string? RequestId { get; private set; }

    public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);

    public void OnGet() => SetRequestId();

    public void OnPost() => SetRequestId();

    public void OnPut() => SetRequestId();

    public void OnDelete() => SetRequestId();

    public void OnPatch() => SetRequestId();

    private void SetRequestId()
    {
        // Prefers the current Activity's id and falls back to the per-request TraceIdentifier.
        RequestId = Activity.Current?.Id ?? HttpContext.TraceIdentifier;
    }
}
