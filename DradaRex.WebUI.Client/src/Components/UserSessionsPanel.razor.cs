/*
 * Shows a dashboard of user sessions. It starts from the InitialData parameter, then reloads
 * through the sessions client whenever the database notifier raises Changed or a termination
 * succeeds. Each reload replaces the whole dashboard object and requests a re-render. The Changed
 * subscription made at initialization is removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components
{
    public partial class UserSessionsPanel : ComponentBase, IDisposable
    {
        [Parameter]
        public UserSessionDashboard InitialData { get; set; } = new();

        private UserSessionDashboard _data = new();

        [Inject]
        private UserSessionsClient Sessions { get; set; } = null!;

        [Inject]
        private DatabaseChangeNotifier DbNotifier { get; set; } = null!;

        protected override void OnInitialized()
        {
            _data = InitialData;
            // Must be undone in Dispose, or the notifier keeps the component referenced and keeps
            // reloading it.
            DbNotifier.Changed += OnDatabaseChanged;
        }

        private static string Duration(UserSessionInfo s)
        {
            if (s.LoginTime is null)
            {
                return "---";
            }

            // Hours are shown as a total rather than within a day, so 26 hours elapsed displays as
            // 26:00:00.
            var elapsed = DateTime.UtcNow - s.LoginTime.Value.ToUniversalTime();
            return $"{(int)elapsed.TotalHours:00}:{elapsed.Minutes:00}:{elapsed.Seconds:00}";
        }

        private async Task Terminate(string rpcId)
        {
            var ok = await Sessions.TerminateAsync(rpcId);
            if (ok)
            {
                await Refresh();
            }
        }

        private async Task Refresh()
        {
            _data = await Sessions.GetDashboardAsync();
            StateHasChanged();
        }

        private void OnDatabaseChanged()
        {
            // InvokeAsync runs Refresh on the component's renderer context, since Changed may be
            // raised from another thread.
            _ = InvokeAsync(Refresh);
        }

        public void Dispose()
        {
            DbNotifier.Changed -= OnDatabaseChanged;
        }
    }
}
