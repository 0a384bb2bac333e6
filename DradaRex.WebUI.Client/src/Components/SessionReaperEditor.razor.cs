/*
 * Edits session reaper settings against a saved baseline. Form edits change only a working copy,
 * and comparing it with the baseline decides whether saving is allowed. A save asks for
 * confirmation first, and the baseline moves to the saved values only when the client reports
 * success.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Components.UI.Modals;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components;

public partial class SessionReaperEditor : ComponentBase
{
  [Parameter] public SessionReaperSettings InitialSettings { get; set; } = new();
  [Inject] private SessionReaperClient Reaper { get; set; } = null!;

  private SessionReaperSettings _options = new();
  private SessionReaperSettings _original = new();
  private ZendazaConfirmationPromptModal confirmationPromptModal = null!;

  private bool _isSaving;
  private string? _reaperStatusMessage;
  private string _reaperStatusClass = "alert-info";

  /// <summary>
  /// Record value equality, so changing any field enables saving, and setting it back disables it
  /// again.
  /// </summary>
  private bool HasReaperChanges => !_options.Equals(_original);

  protected override void OnInitialized()
  {
    _original = InitialSettings;
    // Edits go to this copy so the baseline stays unchanged.
    _options = InitialSettings with { };
  }

  private async Task HandleSave()
  {
    if (!HasReaperChanges) return;

    var confirmed = await confirmationPromptModal.ShowAsync();
    if (!confirmed) return;

    _isSaving = true;
    _reaperStatusMessage = null;

    if (await Reaper.SaveAsync(_options))
    {
      // Store a copy so that later edits still differ from the new baseline.
      _original = _options with { };
      _reaperStatusMessage = "Session Reaper configuration updated successfully.";
      _reaperStatusClass = "alert-success";
    }
    else
    {
      _reaperStatusMessage = "Error: Failed to save configuration.";
      _reaperStatusClass = "alert-danger";
    }

    _isSaving = false;
  }
}
