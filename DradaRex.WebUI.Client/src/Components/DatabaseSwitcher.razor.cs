using Microsoft.AspNetCore.Components;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Components.UI.Modals;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components;

/// <summary>
/// A reusable dropdown component allowing users to switch their active DradaRex database dynamically via the API controller.
/// </summary>
public partial class DatabaseSwitcher : ComponentBase
{
    /// <summary>
    /// Gets or sets the DatabaseClient wrapper for interacting with Database API endpoints.
    /// </summary>
    [Inject] private DatabaseClient Databases { get; set; } = default!;

    /// <summary>
    /// Gets or sets the DatabaseChangeNotifier service to broadcast database switches to subscribing pages.
    /// </summary>
    [Inject] private DatabaseChangeNotifier Notifier { get; set; } = default!;

    private IReadOnlyList<ContractDatabaseInfo> _databases = Array.Empty<ContractDatabaseInfo>();
    private string _current = string.Empty;
    private ZendazaNotificationModal? _alertModal;
    private bool _isUpdating = false;

    ///<inheritdoc/>
    protected override async Task OnInitializedAsync()
    {
        // During server prerendering the API is not called, so the list stays empty and the
        // current name stays empty until the browser run.
        if (!OperatingSystem.IsBrowser())
            return;

        var response = await Databases.GetAsync();
        _databases = response.Databases;
        _current = response.Current;
    }

    private async Task OnDbChangedAsync(ChangeEventArgs e)
    {
        string? newDb = e.Value?.ToString();
        // A null or empty value, or the already active database, makes no server call.
        if (string.IsNullOrEmpty(newDb) || newDb == _current) return;

        _isUpdating = true;
        // Render now so the spinner and disabled select show before the awaited switch.
        StateHasChanged();

        bool success = await Databases.SwitchAsync(newDb);
        
        if (success)
        {
            _current = newDb;
            Notifier.NotifyChanged();
        }
        else
        {
            // On refusal _current keeps the previous database and no views are told to reload.
            _alertModal?.Show($"You don't have access to database {newDb}", null, null);
        }

        _isUpdating = false;
        StateHasChanged();
    }
}
