/*
 * Renders the contract database editor with bUnit against a ContractDatabasesClient whose
 * HttpClient sends every request to the in-process Server handler. Server answers with whatever
 * the test's current _respond delegate returns, serialized as JSON. Each test scripts those
 * answers, sometimes swapping them mid-test, then drives the page through Add and Save as a user
 * would. Assertions then wait on the status region, the modal and the table.
 */
using System.Net.Http.Json;
using Bunit;
using DradaRex.WebUI.Client.Components;
using DradaRex.WebUI.Client.Services;
using DradaRex.WebUI.Contracts;
using Microsoft.Extensions.DependencyInjection;

namespace BackEnd.Tests.Web;

/// <summary>
/// System Management's contract database editor in the browser's place: its requests are answered by <see cref="Server"/>,
/// and its poll asks every five seconds, as on the page.
/// </summary>
public sealed class ContractDatabaseEditorTests : BunitContext
{
    private static readonly List<ContractDatabaseInfo> Saved =
        [new() { Database = "10014A", Name = "Company A" }, new() { Database = "10014B", Name = "Company B" }];

    /// <summary>
    /// Timeout for assertions that can only pass after the editor has polled; the last test doubles
    /// it because two builds must finish.
    /// </summary>
    private static readonly TimeSpan Poll = TimeSpan.FromSeconds(15);

    /// <summary>
    /// Server reads this field on every request, so reassigning it mid-test changes only the
    /// answers that come after.
    /// </summary>
    private Func<HttpRequestMessage, Task<object>> _respond = _ => Task.FromResult<object>(Saved);

    public ContractDatabaseEditorTests() =>
        Services.AddSingleton(new ContractDatabasesClient(new HttpClient(new Server(this)) { BaseAddress = new Uri("http://localhost") }));

    [Fact]
    public void A_save_that_fails_in_transit_is_reported_and_can_be_tried_again()
    {
        // Only the save POST throws, and list requests still get Saved; the test then expects the
        // Save button to be enabled again.
        _respond = request => request.Method == HttpMethod.Post ? throw new HttpRequestException("offline") : Task.FromResult<object>(Saved);
        var cut = Render<ContractDatabaseEditor>(p => p.Add(e => e.InitialDatabases, Saved));

        Add(cut, "Company C");
        Save(cut);

        cut.WaitForAssertion(() => Assert.Contains("could not be completed", cut.Find("[role=status]").TextContent));
        Assert.False(Button(cut, "Save Contract Databases").HasAttribute("disabled"));
    }

    [Fact]
    public void A_poll_request_that_fails_shows_an_error()
    {
        // The save itself succeeds with ticket "c", but every status request throws, so the error
        // can only appear once a poll has run.
        _respond = Answer([new() { Database = "10014C", OperationId = "c" }],
            _ => throw new HttpRequestException("offline"));
        var cut = Render<ContractDatabaseEditor>(p => p.Add(e => e.InitialDatabases, Saved));

        Add(cut, "Company C");
        Save(cut);

        cut.WaitForAssertion(() => Assert.Contains("could not be fetched", cut.Find("[role=status]").TextContent), Poll);
    }

    [Fact]
    public void A_rename_made_during_a_build_is_kept_unless_the_user_discards_it()
    {
        _respond = Answer([new() { Database = "10014C", OperationId = "c" }],
            id => Task.FromResult(Finished(id)));
        var cut = Render<ContractDatabaseEditor>(p => p.Add(e => e.InitialDatabases, Saved));
        Add(cut, "Company C");
        Save(cut);

        cut.FindAll("button").Where(b => b.TextContent.Contains("Edit")).Last().Click();
        cut.Find("#database-name").Change("Company B renamed");
        Button(cut, "Apply to List").Click();

        // The modal offering to discard appears once C's build finishes; clicking its secondary
        // button and still finding the rename in the table shows that choice keeps the edit.
        cut.WaitForAssertion(() => Assert.Contains("discard", cut.Find(".modal").TextContent), Poll);
        Assert.Contains("Company B renamed", cut.Find("table").TextContent);
        cut.Find(".modal .btn-outline-secondary").Click();
        cut.WaitForAssertion(() => Assert.Contains("built and registered", cut.Find("[role=status]").TextContent));
        Assert.Contains("Company B renamed", cut.Find("table").TextContent);
    }

    [Fact]
    public void A_save_answered_while_the_poll_waits_keeps_one_entry_per_database()
    {
        // held stalls the first status answer for "c", and asked signals that this request has
        // arrived, so the test knows the poll is blocked.
        var held = new TaskCompletionSource();
        var asked = new TaskCompletionSource();
        _respond = Answer([new() { Database = "10014C", OperationId = "c" }, new() { Database = "10014D", OperationId = "d" }], async id =>
        {
            // Only the first status request for "c" waits; once held completes, later requests
            // answer at once.
            if (id == "c" && !held.Task.IsCompleted)
            {
                asked.TrySetResult();
                await held.Task;
            }
            return Finished(id);
        });
        var cut = Render<ContractDatabaseEditor>(p => p.Add(e => e.InitialDatabases, Saved));
        Add(cut, "Company C");
        Add(cut, "Company D");
        Save(cut);

        // The build of C is saved again while the poll waits for C's status.
        Assert.True(asked.Task.Wait(Poll));
        // The second save reports C's build as already running, and the editor must say it is
        // building 10014C before the stalled poll is released.
        _respond = Answer([new() { Database = "10014C", OperationId = "c", WasAlreadyRunning = true }], id => Task.FromResult(Finished(id)));
        Add(cut, "Company C");
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains("Building 10014C", cut.Find("[role=status]").TextContent));
        held.SetResult();

        cut.WaitForAssertion(() => Assert.Contains("built and registered", cut.Find("[role=status]").TextContent), Poll * 2);
        // After both builds finish there is exactly one entry for each database; a second entry
        // for 10014C would fail this.
        Assert.Equal(["10014C", "10014D"], cut.FindAll(".border.rounded-3 code").Select(c => c.TextContent).Order());
    }

    /// <summary>Saves answer with <paramref name="tickets"/>, status requests with <paramref name="status"/>, lists with Saved.</summary>
    private static Func<HttpRequestMessage, Task<object>> Answer(ProvisioningTicket[] tickets, Func<string, Task<ProvisioningProgress>> status) =>
        async request => request.Method == HttpMethod.Post ? new SaveContractDatabasesResponse { Provisioning = tickets }
            : request.RequestUri!.AbsolutePath.StartsWith("/api/contract-databases/provisioning/")
                ? await status(request.RequestUri.Segments[^1])
                : Saved;

    /// <summary>Operation "c" builds 10014C, "d" 10014D.</summary>
    private static ProvisioningProgress Finished(string id) =>
        new() { OperationId = id, Database = "10014" + id.ToUpperInvariant(), State = "Succeeded", IsFinished = true };

    /// <summary>
    /// Matches by contained text and takes the first hit, so the given text must pick out the
    /// intended button.
    /// </summary>
    private static AngleSharp.Dom.IElement Button(IRenderedComponent<ContractDatabaseEditor> cut, string text) =>
        cut.FindAll("button").First(b => b.TextContent.Contains(text));

    private static void Add(IRenderedComponent<ContractDatabaseEditor> cut, string name)
    {
        Button(cut, "Add Contract Database").Click();
        cut.Find("#database-name").Change(name);
        Button(cut, "Apply to List").Click();
    }

    private static void Save(IRenderedComponent<ContractDatabaseEditor> cut)
    {
        Button(cut, "Save Contract Databases").Click();
        // The confirmation modal is given the text "apply" before its danger button is clicked.
        cut.Find(".modal input").Input("apply");
        cut.Find(".modal .btn-danger").Click();
    }

    private sealed class Server(ContractDatabaseEditorTests test) : HttpMessageHandler
    {
        /// <summary>
        /// Left at the default 200 status, so every scripted answer reads as success unless
        /// _respond throws.
        /// </summary>
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) =>
            new() { Content = JsonContent.Create(await test._respond(request)) };
    }
}
