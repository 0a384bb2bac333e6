/*
 * Checks, once parameters are set, that the signed-in name matches the route's username, ignoring
 * case, and otherwise redirects to the access-denied page. On a match it keeps the name and the
 * folder listing, and the render tree mounts DocumentsPanel in WebAssembly with both.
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
/// The TopNav "Documents" page: lists the signed-in user's download folder on the server and hands it
/// to the client DocumentsPanel. Like the documents endpoints, it serves only the user it is signed in as.
/// </summary>
[Authorize]
[Route("/doc/{username}")]
public class Documents : ComponentBase
{
    [Parameter]
    public string Username { get; set; } = string.Empty;

    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; } = default!;

    [Inject]
    private DocumentsQueryService Query { get; set; } = default!;

    [Inject]
    private NavigationManager Navigation { get; set; } = default!;

    private string? _canonical;
    private IReadOnlyList<DocumentInfo> _documents = Array.Empty<DocumentInfo>();

    protected override async Task OnParametersSetAsync()
    {
        var name = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User.Identity?.Name;
        // A user with no name fails this check too, so the listing is not read for them.
        if (string.IsNullOrEmpty(name) || !name.Equals(Username, StringComparison.OrdinalIgnoreCase))
        {
            Navigation.NavigateTo("/access-denied");
            return;
        }
        // The casing comes from the claim, not the route, so a route differing only in case still
        // passes the signed-in spelling on.
        _canonical = name;
        _documents = Query.List(name);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Still null after a refused request, so no panel is built before the redirect.
        if (_canonical == null)
        {
            return;
        }
        builder.OpenComponent<DocumentsPanel>(0);
        builder.AddComponentParameter(1, "Username", _canonical);
        builder.AddComponentParameter(2, "InitialDocuments", _documents);
        builder.AddComponentRenderMode(RenderMode.InteractiveWebAssembly);
        builder.CloseComponent();
    }
}
