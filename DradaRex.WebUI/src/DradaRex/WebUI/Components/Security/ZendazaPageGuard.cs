using Microsoft.AspNetCore.Components;

namespace DradaRex.WebUI.Components.Security;

/// <summary>
/// Placed beside a page's content: sends anyone outside GroupName to the access-denied page.
/// </summary>
public class ZendazaPageGuard : ZendazaComponentGuard
{
    [Inject]
    private NavigationManager Navigation { get; set; } = default!;

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        if (!InGroup)
            Navigation.NavigateTo("/access-denied");
    }
}
