/*
 * Edits per-database license settings, a license limit and an optional expiration date, held in a
 * ContractControlsSettings value. The component keeps a baseline and a separate edited copy,
 * compares them for HasChanges, and saves the edited copy through ContractControlsClient after a
 * confirmation prompt. It subscribes to DatabaseChangeNotifier when initialized and reloads both
 * copies whenever the notifier fires, dropping unsaved edits and the status message. Dispose
 * removes that subscription. BuildRenderTree lays out a DatabaseSwitcher, two bound inputs, a
 * status alert, the save button and the modal.
 */
using System.Linq.Expressions;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components;

public class ContractControlsEditor : ComponentBase, IDisposable
{
    [Inject] private ContractControlsClient Controls { get; set; } = default!;
    [Parameter] public ContractControlsSettings InitialSettings { get; set; } = new();
    [Inject] private DatabaseChangeNotifier DbNotifier { get; set; } = default!;

    private ContractControlsSettings _settings = new();
    private ContractControlsSettings _original = new();
    private bool _isSaving = false;
    private string? _statusMessage;
    private string _statusClass = "alert-info";

    private DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal confirmationPromptModal = default!;

    /// <summary>
    /// Compares the two copies with Equals, so edits must go only to _settings; if both fields
    /// pointed at the same object, no edit would ever count as a change.
    /// </summary>
    private bool HasChanges => !_settings.Equals(_original);

    protected override void OnInitialized()
    {
        // The baseline is the parameter object itself, while the edited value is a with-copy, so
        // input edits never reach InitialSettings or _original.
        _original = InitialSettings;
        _settings = InitialSettings with { };
        // This subscription pairs with the unsubscribe in Dispose; without that, the notifier
        // would keep calling into a disposed component.
        DbNotifier.Changed += OnDatabaseChanged;
    }

    private void OnDatabaseChanged()
    {
        // Changed may be raised outside the renderer's context, so the reload is marshalled
        // through InvokeAsync; the returned task is discarded, not awaited.
        _ = InvokeAsync(ReloadAsync);
    }

    private async Task ReloadAsync()
    {
        // Clear any previous status messages
        _statusMessage = null;
        
        // Both the baseline and the edited copy are replaced with the fetched settings, so any
        // unsaved edit is discarded and HasChanges becomes false.
        var newSettings = await Controls.GetAsync();
        _original = newSettings;
        _settings = newSettings with { };
        // Needed because this path is not a UI event handler, so nothing else triggers the
        // re-render.
        StateHasChanged();
    }

    /// <summary>
    /// Returns without a request when nothing changed or ShowAsync yields false. Otherwise it saves
    /// _settings and sets the message and alert class from the boolean result.
    /// </summary>
    private async Task HandleSave()
    {
        if (!HasChanges) return;
        if (!await confirmationPromptModal.ShowAsync()) return;

        _isSaving = true;
        _statusMessage = null;

        var success = await Controls.SaveAsync(_settings);

        if (success)
        {
            // The new baseline is a fresh copy and not _settings itself, so later edits to
            // _settings still register as changes.
            _original = _settings with { };
            _statusMessage = "Database controls updated successfully.";
            _statusClass = "alert-success";
        }
        else
        {
            // On failure the baseline is kept, so the button stays enabled for a retry.
            _statusMessage = "Error: Failed to save database controls.";
            _statusClass = "alert-danger";
        }

        _isSaving = false;
    }

    public void Dispose()
    {
        DbNotifier.Changed -= OnDatabaseChanged;
    }

    /// <summary>
    /// Sequence numbers are fixed literals that Blazor uses to match output between renders; keep
    /// each one unique and constant when editing the markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "contract-controls");
        builder.AddAttribute(2, "class", "card border-0 shadow-sm rounded-4");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body p-4 p-md-5");
        builder.AddMarkupContent(5, "<h5 class=\"fw-bold mb-4 d-flex align-items-center\"><i class=\"fa-solid fa-database text-primary me-2\"></i>\n      Database Specific Controls\n    </h5>\n\n    ");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row g-4 mb-5");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-md-6");
        // The switcher gets no parameters or callbacks here; this component reloads only when
        // DbNotifier fires.
        builder.OpenComponent<DatabaseSwitcher>(10);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(11, "\n\n    ");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "row g-4");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "col-md-6");
        builder.AddMarkupContent(16, "<label class=\"form-label fw-bold small text-uppercase text-muted\">Database License Limit (9040)</label>\n        ");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "input-group input-group-lg");
        builder.AddMarkupContent(19, "<span class=\"input-group-text bg-white border-2 border-end-0\"><i class=\"fa-solid fa-users-viewfinder opacity-50\"></i></span>\n          ");

        builder.OpenComponent<InputNumber<int>>(20);
        builder.AddAttribute(21, "class", "form-control border-2 border-start-0 shadow-none");
        builder.AddAttribute(22, "Value", _settings.LicenseLimit);
        // Assigns into the edited copy only; ValueExpression names the same property for the input
        // component.
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _settings.LicenseLimit = value));
        builder.AddAttribute(24, "ValueExpression", (Expression<Func<int>>)(() => _settings.LicenseLimit));
        builder.CloseComponent();

        builder.CloseElement();

        builder.AddMarkupContent(25, "\n        ");
        builder.AddMarkupContent(26, "<p class=\"small text-muted mt-2\">\n          The maximum number of concurrent user sessions allowed for the currently selected database.\n        </p>");
        builder.CloseElement();

        builder.AddMarkupContent(27, "\n\n      ");

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "col-md-6");
        builder.AddMarkupContent(30, "<label class=\"form-label fw-bold small text-uppercase text-muted\">License Expiration Date (9010)</label>\n        ");

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "input-group input-group-lg");
        builder.AddMarkupContent(33, "<span class=\"input-group-text bg-white border-2 border-end-0\"><i class=\"fa-solid fa-calendar-days opacity-50\"></i></span>\n          ");

        // Bound to a nullable DateTime, so clearing the field stores null as the expiration date.
        builder.OpenComponent<InputDate<DateTime?>>(34);
        builder.AddAttribute(35, "class", "form-control border-2 border-start-0 shadow-none");
        builder.AddAttribute(36, "Value", _settings.ExpirationDate);
        builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => _settings.ExpirationDate = value));
        builder.AddAttribute(38, "ValueExpression", (Expression<Func<DateTime?>>)(() => _settings.ExpirationDate));
        builder.CloseComponent();

        builder.CloseElement();

        builder.AddMarkupContent(39, "\n        ");
        builder.AddMarkupContent(40, "<p class=\"small text-muted mt-2\">\n          The date when the license for this database will expire.\n        </p>");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(41, "\n\n    <hr class=\"my-5 opacity-10\">\n\n    ");

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "d-flex flex-column flex-md-row align-items-md-center justify-content-between gap-4");

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "flex-grow-1");
        // The alert shows only after a save attempt. The icon is a check for alert-success and an
        // info circle for any other class, including alert-danger.
        if (!string.IsNullOrEmpty(_statusMessage))
        {
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "alert " + _statusClass + " border-0 shadow-sm rounded-4 mb-0 small py-2");
            builder.OpenElement(48, "i");
            builder.AddAttribute(49, "class", "fa-solid " + (_statusClass == "alert-success" ? "fa-circle-check" : "fa-circle-info") + " me-2");
            builder.CloseElement();
            builder.AddMarkupContent(50, "\n            ");
            builder.AddContent(51, _statusMessage);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(52, "\n      ");

        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "text-end");

        builder.OpenElement(55, "button");
        builder.AddAttribute(56, "class", "btn btn-primary btn-lg px-5 rounded-pill shadow-sm fw-bold");
        builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSave));
        // Disabled while the edited copy equals the baseline or while the _isSaving flag is set.
        builder.AddAttribute(58, "disabled", !HasChanges || _isSaving);
        if (_isSaving)
        {
            builder.AddMarkupContent(59, "<span class=\"spinner-border spinner-border-sm me-2\" role=\"status\" aria-hidden=\"true\"></span>\n            ");
            builder.AddMarkupContent(60, "<span>Saving...</span>");
        }
        else
        {
            builder.AddMarkupContent(61, "<i class=\"fa-solid fa-save me-2\"></i>\n            ");
            builder.AddMarkupContent(62, "<span>Save Database Controls</span>");
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(63, "\n\n");

        // Rendered after the card is closed; the reference capture below stores the instance in
        // confirmationPromptModal so that HandleSave can call ShowAsync.
        builder.OpenComponent<DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal>(64);
        builder.AddComponentParameter(65, "Title", "Confirm Database Change");
        builder.AddComponentParameter(66, "Message", "This will update the license controls for the selected database. Proceed?");
        builder.AddComponentParameter(67, "ConfirmationWord", "apply");
        builder.AddComponentParameter(68, "ConfirmButtonText", "Apply Change");
        builder.AddComponentReferenceCapture(69, value =>
            confirmationPromptModal = (DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal)value);
        builder.CloseComponent();
    }
}
