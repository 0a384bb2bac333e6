/*
 * Code-behind for a Blazor panel that lists a user's documents, filters them by name, uploads one
 * chosen file, and deletes one or many files after a typed confirmation. The grid starts from the
 * InitialDocuments parameter. After each upload attempt, successful single delete and bulk delete,
 * the grid is reloaded through DocumentsClient. Bulk selection is a set of file names, so it
 * survives reloads and filter changes as long as the names still match. Single and bulk deletes
 * share one confirmation input and one error message, and CancelDelete closes both modals.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.QuickGrid;
using Microsoft.Extensions.Logging;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components;

public partial class DocumentsPanel : ComponentBase
{
    /// <summary>
    /// This is 5,242,880 bytes. OpenReadStream throws when a larger file is read, and
    /// HandleUpload's catch turns that into feedback text.
    /// </summary>
    private const long MaxUploadBytes = 5 * 1024 * 1024; // 5MB Limit

    [Parameter]
    public string Username { get; set; } = string.Empty;

    [Parameter]
    public IReadOnlyList<DocumentInfo> InitialDocuments { get; set; } = Array.Empty<DocumentInfo>();

    [Inject]
    private ILogger<DocumentsPanel> Logger { get; set; } = null!;

    [Inject]
    private DocumentsClient Documents { get; set; } = null!;

    private readonly UploadModel _uploadModel = new();
    private IBrowserFile? _selectedFile;
    private string? feedbackMessage;
    private bool isSuccess;
    private bool isUploading;

    private string FilenameFilter = string.Empty;
    private IQueryable<DocumentInfo> Files = new List<DocumentInfo>().AsQueryable();
    /// <summary>
    /// This is re-evaluated on every read and uses a case-insensitive substring match, so an empty
    /// filter shows every file.
    /// </summary>
    private IQueryable<DocumentInfo> FilteredFiles => Files.Where(f => f.Name.Contains(FilenameFilter, StringComparison.OrdinalIgnoreCase));

    private QuickGrid<DocumentInfo>? FileGrid;

    private bool showDeleteModal;
    private bool showBulkDeleteModal;
    private DocumentInfo? fileToDelete;
    private string deleteConfirmationInput = string.Empty;
    private string? deleteErrorMessage;

    private bool isBulkActionsActive;
    private HashSet<string> selectedFileNames = new();
    /// <summary>
    /// This is false for an empty filtered view. Selected names hidden by the filter do not affect
    /// the result.
    /// </summary>
    private bool AreAllSelected => FilteredFiles.Any() && FilteredFiles.All(f => selectedFileNames.Contains(f.Name));

    protected override void OnInitialized()
    {
        // OnInitialized runs once per component instance, so later list contents come from
        // RefreshAsync, not from this parameter.
        Files = InitialDocuments.AsQueryable();
    }

    private async Task RefreshAsync()
    {
        var docs = await Documents.GetDocumentsAsync(Username);
        Files = docs.AsQueryable();
    }

    private void HandleFileSelected(InputFileChangeEventArgs e)
    {
        _selectedFile = e.File;
        feedbackMessage = null;
    }

    private async Task HandleUpload()
    {
        // The method returns without any feedback message when no file is chosen or no user is
        // set.
        if (_selectedFile == null || string.IsNullOrEmpty(Username)) return;
        isUploading = true;
        feedbackMessage = null;
        // The render is forced before the first await so the uploading state is shown while the
        // stream is sent.
        StateHasChanged();
        try
        {
            // Open the client stream with the size limit
            await using var fileStream = _selectedFile.OpenReadStream(MaxUploadBytes);
            var success = await Documents.UploadAsync(Username, _uploadModel.Destination, _selectedFile.Name, fileStream);
            isSuccess = success;
            feedbackMessage = success ?
                    $"File '{_selectedFile.Name}' uploaded successfully!" :
                    "Error uploading file.";
        }
        catch (Exception ex)
        {
            isSuccess = false;
            feedbackMessage = $"Error uploading file: {ex.Message}";
        }

        // This runs after both success and failure, so the chosen file is dropped and the list is
        // reloaded even when the upload failed.
        _selectedFile = null;
        isUploading = false;
        await RefreshAsync();
    }

    // --- Actions ---

    private void RequestDelete(DocumentInfo file)
    {
        showDeleteModal = true;
        fileToDelete = file;
        deleteConfirmationInput = string.Empty;
        deleteErrorMessage = null;
        StateHasChanged();
        Logger.LogInformation("Requesting delete for file: {Filename}", file.Name);
    }

    private void CancelDelete()
    {
        showDeleteModal = false;
        showBulkDeleteModal = false;
        fileToDelete = null;
        deleteConfirmationInput = string.Empty;
        StateHasChanged();
    }

    private async Task ConfirmDelete()
    {
        string correctConfirmation = "yes";

        // The check ignores case, so "YES" passes. A null fileToDelete also lands here and shows
        // the same mismatch message.
        if (fileToDelete == null ||
            !deleteConfirmationInput.Equals(correctConfirmation, StringComparison.OrdinalIgnoreCase))
        {
            deleteErrorMessage = $"Confirmation text does not match 'yes'";
            StateHasChanged();
            return;
        }

        var success = await Documents.DeleteAsync(Username, fileToDelete.Name);
        if (success)
        {
            feedbackMessage = $"File '{fileToDelete.Name}' deleted.";
            isSuccess = true;
            showDeleteModal = false;
            fileToDelete = null;
            await RefreshAsync();
        }
        else
        {
            // The modal stays open and fileToDelete is kept, so the user can confirm again without
            // reselecting.
            deleteErrorMessage = "Error deleting file.";
        }
        StateHasChanged();
    }

    private void ToggleBulkActions()
    {
        isBulkActionsActive = !isBulkActionsActive;
        if (!isBulkActionsActive)
        {
            selectedFileNames.Clear();
        }
        StateHasChanged();
    }

    private void ToggleFileSelection(DocumentInfo file, ChangeEventArgs e)
    {
        // Values that are not bool are ignored, so the selection is left unchanged.
        if (e.Value is bool isChecked)
        {
            if (isChecked)
                selectedFileNames.Add(file.Name);
            else
                selectedFileNames.Remove(file.Name);
        }
    }
    private void RequestBulkDelete()
    {
        // With nothing selected, the bulk modal is never opened.
        if (selectedFileNames.Count == 0) return;

        showBulkDeleteModal = true;
        deleteConfirmationInput = string.Empty;
        deleteErrorMessage = null;
        StateHasChanged();
    }

    private async Task ConfirmBulkDelete()
    {
        string correctConfirmation = "yes";

        // Validation logic matches single delete
        if (!deleteConfirmationInput.Equals(correctConfirmation, StringComparison.OrdinalIgnoreCase))
        {
            deleteErrorMessage = $"Confirmation text does not match 'yes'";
            StateHasChanged();
            return;
        }

        // Call server batch method
        var deletedCount = await Documents.BulkDeleteAsync(Username, selectedFileNames.ToList());

        // The count comes from the server, so it can be lower than the number of selected names.
        // No failure path exists here.
        feedbackMessage = $"Successfully deleted {deletedCount} files.";
        isSuccess = true;

        // Reset UI
        selectedFileNames.Clear();
        // Bulk mode ends after a delete. Because the selection was cleared just before, the next
        // bulk session starts empty.
        isBulkActionsActive = false;
        showBulkDeleteModal = false; // Close modal

        await RefreshAsync();
        StateHasChanged();
    }
    private void ToggleSelectAll(ChangeEventArgs e)
    {
        if (e.Value is bool isChecked)
        {
            if (isChecked)
            {
                // Only rows that pass the current filter are added or removed, so selections
                // hidden by the filter are kept either way.
                foreach (var item in FilteredFiles)
                {
                    selectedFileNames.Add(item.Name);
                }
            }
            else
            {
                foreach (var item in FilteredFiles)
                {
                    selectedFileNames.Remove(item.Name);
                }
            }
        }
    }

    // Model for EditForm
    public class UploadModel
    {
        /// <summary>
        /// This value is passed unchanged to UploadAsync as the destination, and it is empty unless
        /// the form sets it.
        /// </summary>
        public string Destination { get; set; } = "";
    }
}
