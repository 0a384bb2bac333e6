/*
 * Edits a list of contract databases in the browser and keeps the changes local until the user
 * saves them to the server. The page works on two sorted copies: a working list and the last
 * stored list. Comparing the two tells whether there are unsaved changes, which decides whether
 * reloading or saving needs a confirmation. A save can start build operations on the server. A
 * background loop then polls those operations until each one is finished, and afterwards it
 * reloads the list. Status text and its alert class are shared between the user actions and the
 * polling loop.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Components.UI.Modals;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Components;

public partial class ContractDatabaseEditor : IDisposable
{
    /// <summary>
    /// Seeds both lists once in OnInitialized; later changes to this parameter are not read.
    /// </summary>
    [Parameter]
    public IReadOnlyList<ContractDatabaseInfo> InitialDatabases { get; set; } = Array.Empty<ContractDatabaseInfo>();

    [Inject]
    private ContractDatabasesClient Databases { get; set; } = default!;

    /// <summary>
    /// Working copy that the editor changes; it becomes the stored list only through SaveAsync.
    /// </summary>
    private List<ContractDatabaseInfo> _databases = new();

    /// <summary>
    /// Snapshot of what the server last returned, used only as the baseline for HasChanges.
    /// </summary>
    private List<ContractDatabaseInfo> _savedDatabases = new();

    private bool _isLoading;

    private bool _isSaving;

    private string? _loadError;

    private string? _statusMessage;

    /// <summary>
    /// Bootstrap alert class shown with _statusMessage; it is set together with the message.
    /// </summary>
    private string _statusClass = "alert-info";

    private bool _isEditing;

    /// <summary>
    /// Null while adding a new entry; otherwise the entry whose name is being edited.
    /// </summary>
    private ContractDatabaseInfo? _editingDatabase;

    /// <summary>
    /// Letter appended to the contract number when a new entry is added; it is ignored when an
    /// existing entry is edited.
    /// </summary>
    private char _databaseSuffix = 'A';

    private string _displayName = string.Empty;

    private string? _editorError;

    private ZendazaConfirmationPromptModal? _saveConfirmationModal;

    private ZendazaConfirmationPromptModal? _reloadConfirmationModal;

    /// <summary>Database jobs started from this page, polled until settled.</summary>
    private readonly List<ProvisioningProgress> _provisioning = new();

    /// <summary>
    /// Compares the lists element by element using the element type's own equality. Because both
    /// lists are kept sorted by CloneDatabases, the server's order does not cause a false
    /// difference.
    /// </summary>
    private bool HasChanges =>
        !_databases.SequenceEqual(_savedDatabases);

    /// <summary>
    /// Contract numbers are independent of the database suffix. New suffixes are therefore
    /// derived from the existing contract number rather than accepted as editable input.
    /// </summary>
    private string? ContractNumber =>
        _databases.Count > 0 ? _databases[0].Database[..5] : null;

    /// <summary>
    /// Only these nine letters can be used as suffixes, so a contract can have at most nine
    /// databases.
    /// </summary>
    private static readonly char[] DatabaseSuffixes = ['A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I'];

    /// <summary>
    /// Lists the letters not yet used at index 5 by any database that starts with the contract
    /// number. For example, with 12345A and 12345C the result is B and D through I. It is empty
    /// when no contract number can be derived.
    /// </summary>
    private List<char> AvailableDatabaseSuffixes =>
        string.IsNullOrEmpty(ContractNumber)
            ? new List<char>()
            : DatabaseSuffixes
                .Where(suffix => !_databases.Any(database =>
                    database.Database.StartsWith(ContractNumber, StringComparison.OrdinalIgnoreCase)
                    && database.Database[5] == suffix))
                .ToList();

    /// <summary>
    /// Makes two separate clones so that edits to the working list never change the baseline.
    /// </summary>
    protected override void OnInitialized()
    {
        _databases = CloneDatabases(InitialDatabases);
        _savedDatabases = CloneDatabases(InitialDatabases);
    }

    private async Task ReloadAsync()
    {
        // Asks for confirmation only when unsaved edits would be lost; with no changes it reloads
        // immediately.
        if (HasChanges
            && !await _reloadConfirmationModal!.ShowAsync())
        {
            return;
        }

        await LoadFromServerAsync();
    }

    /// <summary>
    /// On failure both lists keep their previous contents and any open editor stays open. Only a
    /// successful load resets the editor.
    /// </summary>
    private async Task LoadFromServerAsync()
    {
        _isLoading = true;
        _loadError = null;

        try
        {
            var databases = await Databases.GetAsync();
            _databases = CloneDatabases(databases);
            _savedDatabases = CloneDatabases(databases);
            CancelEdit();
            _statusMessage = "Contract database list reloaded.";
            _statusClass = "alert-info";
        }
        catch
        {
            _loadError = "The contract database list could not be loaded.";
        }
        finally
        {
            _isLoading = false;
        }
    }

    private void BeginAdd()
    {
        if (string.IsNullOrEmpty(ContractNumber))
        {
            _statusMessage = "A contract number could not be derived from the existing database list.";
            _statusClass = "alert-danger";
            return;
        }

        _editingDatabase = null;
        // If every letter is taken, this yields the default char '\0'. SaveEditor then rejects it
        // because it is not in the available list.
        _databaseSuffix = AvailableDatabaseSuffixes.FirstOrDefault();
        _displayName = string.Empty;
        _editorError = null;
        _isEditing = true;
    }

    /// <summary>
    /// Keeps the previous suffix because only the name of an existing entry can be changed.
    /// </summary>
    private void BeginEdit(ContractDatabaseInfo database)
    {
        _editingDatabase = database;
        _displayName = database.Name;
        _editorError = null;
        _isEditing = true;
    }

    private void CancelEdit()
    {
        _editingDatabase = null;
        _databaseSuffix = 'A';
        _displayName = string.Empty;
        _editorError = null;
        _isEditing = false;
    }

    private void SaveEditor()
    {
        // The trimmed name is checked and stored, so a name made only of spaces is rejected.
        var name = _displayName.Trim();

        if (string.IsNullOrWhiteSpace(name))
        {
            _editorError = "Enter a display name for the contract database.";
            return;
        }

        if (_editingDatabase is null)
        {
            // Checks the list again at save time, so a letter that became taken after BeginAdd is
            // refused.
            if (!AvailableDatabaseSuffixes.Contains(_databaseSuffix))
            {
                _editorError = "Select an available database letter from A through I.";
                return;
            }

            var database = $"{ContractNumber}{_databaseSuffix}";

            _databases.Add(new ContractDatabaseInfo
            {
                Database = database,
                Name = name
            });

            // Cloning after the add re-sorts the list, so the new entry moves to its ordered
            // place.
            _databases = CloneDatabases(_databases);
            _statusMessage = $"Database '{database}' was added to the unsaved list.";
        }
        else
        {
            // Writes the name directly onto the object passed to BeginEdit. No copy is made.
            _editingDatabase.Name = name;
            _statusMessage = $"Database '{_editingDatabase.Database}' was updated in the unsaved list.";
        }

        _statusClass = "alert-info";
        CancelEdit();
    }

    private void Remove(ContractDatabaseInfo database)
    {
        _databases.Remove(database);
        // If the removed entry was open in the editor, the editor closes so it cannot save into a
        // detached object.
        if (ReferenceEquals(database, _editingDatabase))
        {
            CancelEdit();
        }

        _statusMessage = $"Database '{database.Database}' was removed from the unsaved list.";
        _statusClass = "alert-info";
    }

    private async Task SaveAsync()
    {
        // The _isSaving guard stops a second click from sending another save while one is still in
        // progress.
        if (!HasChanges || _isSaving)
        {
            return;
        }

        if (!await _saveConfirmationModal!.ShowAsync())
        {
            return;
        }

        _isSaving = true;
        _statusMessage = null;

        try
        {
            var result = await Databases.SaveAsync(_databases);

            if (result.Error is not null)
            {
                _statusMessage = result.Error;
                _statusClass = "alert-danger";
                // On a server-reported error the working list is left as it is, so the user can
                // correct it and try again.
                return;
            }

            // Refresh from the server so the saved list is what was actually stored.
            var databases = await Databases.GetAsync();
            _databases = CloneDatabases(databases);
            _savedDatabases = CloneDatabases(databases);

            // No tickets means nothing has to be built, so no polling is started.
            if (result.Provisioning.Count == 0)
            {
                _statusMessage = "Contract database list saved successfully.";
                _statusClass = "alert-success";
                return;
            }

            foreach (var ticket in result.Provisioning)
            {
                // A database can be saved twice while the first operation is still running. Show
                // the newest operation and let the service decide whether to join or replace it.
                _provisioning.RemoveAll(p => p.Database == ticket.Database);
                // A ticket for an operation that was already running is shown as Running with a
                // note. A new ticket starts as Queued until the first poll reports its state.
                _provisioning.Add(new ProvisioningProgress
                {
                    OperationId = ticket.OperationId,
                    Database = ticket.Database,
                    State = ticket.WasAlreadyRunning ? "Running" : "Queued",
                    CurrentStep = ticket.WasAlreadyRunning ? "already in progress" : null
                });
            }

            _statusMessage = result.Provisioning.Count == 1
                ? $"Building {result.Provisioning[0].Database}. This takes a few minutes."
                : $"Building {result.Provisioning.Count} databases. This takes a few minutes.";
            _statusClass = "alert-info";

            // Called after the tickets are recorded, so the loop sees them on its first tick.
            StartPolling();
        }
        catch
        {
            _statusMessage = "The save could not be completed. Reload to see what was stored.";
            _statusClass = "alert-danger";
        }
        finally
        {
            _isSaving = false;
        }
    }

    private CancellationTokenSource? _polling;

    /// <summary>
    /// Ask the server again about every operation that has not finished, every five seconds.
    /// The poll stops once every operation has a final answer.
    /// </summary>
    private void StartPolling()
    {
        // At most one loop runs at a time. Entries added while it runs are picked up by its next
        // pass.
        if (_polling is not null)
        {
            return;
        }

        _polling = new CancellationTokenSource();
        var token = _polling.Token;

        _ = Task.Run(async () =>
        {
            // The first request goes out one interval after the save, not immediately.
            using var ticker = new PeriodicTimer(TimeSpan.FromSeconds(5));

            try
            {
                while (await ticker.WaitForNextTickAsync(token))
                {
                    // A save can replace or add entries while a request is out, so the pass runs over
                    // a copy and each answer goes to its entry where that stands once it arrives.
                    foreach (var progress in _provisioning.ToList())
                    {
                        if (progress.IsFinished)
                        {
                            continue;
                        }

                        var latest = await Databases.GetProvisioningAsync(progress.OperationId);
                        // Looks up the current position after the await, because the list may have
                        // changed while the request was out.
                        var i = _provisioning.IndexOf(progress);

                        if (i < 0)
                        {
                            // A newer operation for the same database took its place.
                            continue;
                        }

                        if (latest is null)
                        {
                            // The service no longer reports this operation, so it is settled
                            // with an unknown outcome.
                            _provisioning[i] = _provisioning[i] with
                            {
                                State = "Unknown",
                                CurrentStep = null,
                                Message = "the provisioning service stopped reporting this operation; "
                                    + "reload to see whether it completed",
                                IsFinished = true
                            };
                        }
                        else
                        {
                            // Replaces the entry with the server's record, including its
                            // IsFinished flag, which decides whether later passes skip it.
                            _provisioning[i] = latest;
                        }
                    }

                    // The loop runs outside the renderer's context, so re-rendering is routed
                    // through InvokeAsync.
                    await InvokeAsync(StateHasChanged);

                    // Unknown outcomes are final, so they do not keep the loop alive; entries a save
                    // added during the pass do. The list is reloaded because a database appears in it
                    // only once its build has finished, and as with Reload, unsaved changes are
                    // replaced only once the user agrees.
                    if (!_provisioning.Exists(p => !p.IsFinished))
                    {
                        await InvokeAsync(ReloadAsync);

                        // Counts every entry from this session, so an Unknown or Failed entry from
                        // an earlier batch also produces the failure message. This status is set
                        // after the reload, so it replaces the reload's own message.
                        var allSucceeded = _provisioning.TrueForAll(p => p.State == "Succeeded");
                        _statusMessage = allSucceeded
                            ? "Contract databases built and registered."
                            : "Some contract databases could not be built. The steps below say where each one stopped.";
                        _statusClass = allSucceeded ? "alert-success" : "alert-danger";

                        await InvokeAsync(StateHasChanged);
                        // Ending here lets the finally block clear _polling, so a later save can
                        // start a new loop.
                        return;
                    }
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
            }
            catch
            {
                _statusMessage = "Build progress could not be fetched. Reload to see whether the databases were built.";
                _statusClass = "alert-danger";
                await InvokeAsync(StateHasChanged);
            }
            finally
            {
                _polling?.Dispose();
                _polling = null;
            }
        }, token);
    }

    /// <summary>
    /// Maps the state of a single build step to a Bootstrap badge class. A null or unlisted state
    /// gets the light style.
    /// </summary>
    private static string StepBadgeClass(string? state) => state switch
    {
        "Complete" => "text-bg-success",
        "Failed" => "text-bg-danger",
        "Skipped" => "text-bg-secondary",
        "Incomplete" => "text-bg-warning",
        _ => "text-bg-light"
    };

    /// <summary>
    /// Maps the state of a whole operation to a badge class. Any state not listed, including
    /// Unknown, is shown as a warning.
    /// </summary>
    private static string OperationBadgeClass(string state) => state switch
    {
        "Succeeded" => "text-bg-success",
        "Failed" or "Rejected" => "text-bg-danger",
        "Running" => "text-bg-primary",
        "Queued" => "text-bg-secondary",
        _ => "text-bg-warning"
    };

    /// <summary>
    /// Cancelling makes the pending timer wait throw, and the filtered catch ends the loop without
    /// showing a message.
    /// </summary>
    public void Dispose()
    {
        _polling?.Cancel();
        _polling?.Dispose();
        _polling = null;
    }

    /// <summary>
    /// Copies each entry into a new instance ordered by database name with ordinal comparison.
    /// Later edits to one list therefore never reach the other, and element order does not depend
    /// on the order the server returns.
    /// </summary>
    private static List<ContractDatabaseInfo> CloneDatabases(
        IEnumerable<ContractDatabaseInfo> databases)
    {
        return databases
            .OrderBy(database => database.Database, StringComparer.Ordinal)
            .Select(database => new ContractDatabaseInfo
            {
                Database = database.Database,
                Name = database.Name
            })
            .ToList();
    }
}
