/*
 * Asks the window client to spawn a window. A non-null result means the spawn was refused, and it
 * is shown in a window-limit notification modal.
 */
using Microsoft.AspNetCore.Components;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Components.UI.Modals;

namespace DradaRex.WebUI.Client.Components;

public partial class SpawnWindowButton : ComponentBase
{
  [Inject] private WindowClient Windows { get; set; } = null!;
  private ZendazaNotificationModal _limitModal = null!;

  private async Task Spawn()
  {
    var result = await Windows.SpawnAsync();
    if (result is not null)
      _limitModal.Show(result, "Window Limit Reached", "fa-solid fa-triangle-exclamation");
  }
}
