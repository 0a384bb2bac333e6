/*
 * Renders the page frame and header on the server. Once the dashboard for the signed-in user has
 * been read, it adds UserSessionsPanel, which runs in WebAssembly, with that dashboard as its
 * starting data.
 */
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DradaRex.WebUI.Components.Pages;

/// <summary>
/// The TopNav "User Session Management" page: the dashboard is read on the server and handed to
/// the client UserSessionsPanel, which refreshes and terminates through the user-sessions endpoints.
/// </summary>
[Authorize]
[Route("/v15/user-session-management")]
public class UserSessionManagement : ComponentBase
{
    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject]
    private UserSessionQueryService Query { get; set; } = default!;

    private UserSessionDashboard? _dashboard;

    protected override async Task OnInitializedAsync()
    {
        // The signed-in principal is passed to the query, so what the dashboard holds depends on
        // who is asking.
        _dashboard = await Query.GetDashboardAsync((await AuthenticationStateProvider.GetAuthenticationStateAsync()).User);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The sequence numbers 0 to 4 are fixed for each call site, as the render-tree diff needs
        // them; the panel keeps 3 and 4 whether or not it renders.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container py-4");
        builder.AddMarkupContent(2, "<header class=\"mb-4\"><h2 class=\"fw-bold text-primary\">User Session Management</h2></header>");
        // Until the read finishes only the header shows, so the panel starts from server data and
        // never from an empty dashboard.
        if (_dashboard is not null)
        {
            builder.OpenComponent<UserSessionsPanel>(3);
            builder.AddComponentParameter(4, "InitialData", _dashboard);
            // With this render mode the panel is prerendered here and then comes alive in the
            // browser.
            builder.AddComponentRenderMode(RenderMode.InteractiveWebAssembly);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }
}
