/*
 * Edits one integer license limit and saves it through CommonControlsClient only after the user
 * confirms in a prompt modal. Two copies of the limit are kept: the input writes to _licenseLimit,
 * and _originalLimit holds the value last loaded or saved, so HasChanges is just their difference.
 * BuildRenderTree lays out the card, binds a number input, shows a status alert and the save
 * button, and renders the modal whose captured reference HandleSave calls.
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

public class CommonControlsEditor : ComponentBase
{
    [Inject] private CommonControlsClient Controls { get; set; } = default!;

    [Parameter] public int InitialLimit { get; set; }

    /// <summary>
    /// _licenseLimit follows the input and _originalLimit is the baseline. For example, start at 50
    /// and type 60: HasChanges is true until a save succeeds and moves the baseline to 60, or the
    /// user types 50 again.
    /// </summary>
    private int _licenseLimit;
    private int _originalLimit;
    private bool _isSaving = false;
    private string? _statusMessage;
    private string _statusClass = "alert-info";

    /// <summary>
    /// Set by the reference capture at the end of BuildRenderTree, so it is null until the first
    /// render; HandleSave runs only from the button, which that same render creates.
    /// </summary>
    private DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal confirmationPromptModal = default!;

    private bool HasChanges => _licenseLimit != _originalLimit;

    protected override void OnInitialized()
    {
        _licenseLimit = InitialLimit;
        _originalLimit = InitialLimit;
    }

    /// <summary>
    /// Returns without sending a request when nothing changed or ShowAsync yields false. Otherwise
    /// it clears the old status, calls SetLicenseLimitAsync and picks the message and alert class
    /// from the boolean result.
    /// </summary>
    private async Task HandleSave()
    {
        if (!HasChanges) return;
        if (!await confirmationPromptModal.ShowAsync()) return;

        _isSaving = true;
        _statusMessage = null;

        var success = await Controls.SetLicenseLimitAsync(_licenseLimit);

        if (success)
        {
            // Moving the baseline makes HasChanges false, which disables the button until the
            // value is edited again.
            _originalLimit = _licenseLimit;
            _statusMessage = "Contract license limit updated successfully.";
            _statusClass = "alert-success";
        }
        else
        {
            // The baseline is left as it was, so HasChanges stays true and the user can retry
            // without retyping the value.
            _statusMessage = "Error: Failed to save license limit.";
            _statusClass = "alert-danger";
        }

        _isSaving = false;
    }

    /// <summary>
    /// Sequence numbers are fixed literals that Blazor uses to match output between renders, so
    /// each must stay unique and constant when the markup is changed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "common-controls");
        builder.AddAttribute(2, "class", "card border-0 shadow-sm rounded-4");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body p-4 p-md-5");
        builder.AddMarkupContent(5, "<h5 class=\"fw-bold mb-4 d-flex align-items-center\"><i class=\"fa-solid fa-building-shield text-primary me-2\"></i>\n      Common Contract Controls\n    </h5>\n\n    ");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "row g-4");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "col-md-6");
        builder.AddMarkupContent(10, "<label class=\"form-label fw-bold small text-uppercase text-muted\">Total Contract Licenses (9040)</label>\n        ");

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "input-group input-group-lg");
        builder.AddMarkupContent(13, "<span class=\"input-group-text bg-white border-2 border-end-0\"><i class=\"fa-solid fa-id-card opacity-50\"></i></span>\n          ");

        builder.OpenComponent<InputNumber<int>>(14);
        builder.AddAttribute(15, "class", "form-control border-2 border-start-0 shadow-none");
        builder.AddAttribute(16, "Value", _licenseLimit);
        // Each edit is written straight into _licenseLimit; ValueExpression names the same field,
        // which the input component needs to identify what it is bound to.
        builder.AddAttribute(17, "ValueChanged", EventCallback.Factory.Create<int>(this, value => _licenseLimit = value));
        builder.AddAttribute(18, "ValueExpression", (Expression<Func<int>>)(() => _licenseLimit));
        builder.CloseComponent();

        builder.CloseElement();

        builder.AddMarkupContent(19, "\n        ");
        builder.AddMarkupContent(20, "<p class=\"small text-muted mt-2\">\n          The maximum number of concurrent user sessions allowed across all databases for this contract.\n        </p>");
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(21, "\n\n    <hr class=\"my-5 opacity-10\">\n\n    ");

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "d-flex flex-column flex-md-row align-items-md-center justify-content-between gap-4");

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "flex-grow-1");
        // The alert appears only after a save attempt has set a message. The icon is a check for
        // alert-success and an info circle for any other class, including alert-danger.
        if (!string.IsNullOrEmpty(_statusMessage))
        {
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "alert " + _statusClass + " border-0 shadow-sm rounded-4 mb-0 small py-2");
            builder.OpenElement(28, "i");
            builder.AddAttribute(29, "class", "fa-solid " + (_statusClass == "alert-success" ? "fa-circle-check" : "fa-circle-info") + " me-2");
            builder.CloseElement();
            builder.AddMarkupContent(30, "\n            ");
            builder.AddContent(31, _statusMessage);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(32, "\n      ");

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "text-end");

        builder.OpenElement(35, "button");
        builder.AddAttribute(36, "class", "btn btn-primary btn-lg px-5 rounded-pill shadow-sm fw-bold");
        builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSave));
        // Disabled while the value equals the baseline or while the _isSaving flag is set.
        builder.AddAttribute(38, "disabled", !HasChanges || _isSaving);
        if (_isSaving)
        {
            builder.AddMarkupContent(39, "<span class=\"spinner-border spinner-border-sm me-2\" role=\"status\" aria-hidden=\"true\"></span>\n            ");
            builder.AddMarkupContent(40, "<span>Saving...</span>");
        }
        else
        {
            builder.AddMarkupContent(41, "<i class=\"fa-solid fa-save me-2\"></i>\n            ");
            builder.AddMarkupContent(42, "<span>Save Common Controls</span>");
        }
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(43, "\n\n");

        // Rendered after the card is closed; the reference capture below hands the instance to
        // confirmationPromptModal.
        builder.OpenComponent<DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal>(44);
        builder.AddComponentParameter(45, "Title", "Confirm System Change");
        builder.AddComponentParameter(46, "Message", "This will update the global license limit for the entire contract. Are you sure?");
        builder.AddComponentParameter(47, "ConfirmationWord", "apply");
        builder.AddComponentParameter(48, "ConfirmButtonText", "Apply Change");
        builder.AddComponentReferenceCapture(49, value =>
            confirmationPromptModal = (DradaRex.WebUI.Components.UI.Modals.ZendazaConfirmationPromptModal)value);
        builder.CloseComponent();
    }
}
