/*
 * Starts the built daemon on a socket in a fresh temporary directory for each test, kills it
 * afterwards, and drives it through ProvisioningClient or a raw socket. The tests cover SIGINT
 * shutdown, the ping, and a converge run. In that run, a repeated request id returns the same
 * operation, a new id for the same database is refused as Conflict, and polling continues to
 * success. They also cover the faults for an outsider, an unknown operation and malformed JSON.
 * The host collection keeps these tests from running alongside other host tests.
 */
using System.Diagnostics;
using System.Net.Sockets;
using MiriLor.Provisioning.Client;
using MiriLor.Provisioning.Contracts;

namespace BackEnd.Tests.Daemon;

/// <summary>ProvisioningClient against the built daemon on a temporary socket; zadmin is in the installed zendaza_admins.</summary>
[Collection("host")]
public sealed class ProvisioningDaemonTests : IAsyncLifetime
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own directory and socket
    /// path.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("provisiond-").FullName;
    private readonly string _socket;
    private readonly ProvisioningClient _client;
    private Process? _daemon;

    public ProvisioningDaemonTests()
    {
        _socket = Path.Combine(_dir, "provisiond.sock");
        _client = new ProvisioningClient(new ProvisioningClientOptions { SocketPath = _socket });
    }

    /// <summary>
    /// Returns once the socket file exists, so the client can connect at once.
    /// </summary>
    public async Task InitializeAsync() => _daemon = await HostFixture.StartDaemonAsync(_socket);

    public async Task DisposeAsync()
    {
        _daemon!.Kill();
        await _daemon.WaitForExitAsync();
        Directory.Delete(_dir, recursive: true);
    }

    [Fact]
    public async Task Ctrl_c_stops_the_daemon_with_exit_code_0()
    {
        // Sends SIGINT through the kill command, the same signal as Ctrl+C, and expects a clean
        // exit with code 0.
        Process.Start("kill", ["-INT", _daemon!.Id.ToString()]);
        await _daemon.WaitForExitAsync();
        Assert.Equal(0, _daemon.ExitCode);
    }

    [Fact]
    public async Task IsAvailable_is_a_ping_that_answers()
    {
        Assert.True(await _client.IsAvailableAsync());
        // A path where nothing listens must read false rather than throw.
        Assert.False(await new ProvisioningClient(new ProvisioningClientOptions { SocketPath = _socket + ".none" }).IsAvailableAsync());
    }

    [Fact]
    public async Task Converge_returns_a_handle_at_once_is_idempotent_refuses_when_busy_and_completes()
    {
        var request = new ConvergeDatabaseRequest
        {
            RequestId = "test:10014C", Database = "10014C", DisplayName = "Company C", RequestedBy = "zadmin",
        };
        try
        {
            var handle = await _client.SubmitConvergeAsync(request);
            Assert.True(handle.IsNewOperation);

            var again = await _client.SubmitConvergeAsync(request);
            // The same request id gets back the same operation, marked as not new.
            Assert.Equal((handle.OperationId, false), (again.OperationId, again.IsNewOperation));

            // A different request id for the same database, sent while the first operation is
            // still open, must be refused with Conflict.
            var busy = await Assert.ThrowsAsync<ProvisioningException>(
                () => _client.SubmitConvergeAsync(request with { RequestId = "test:10014C:2" }));
            Assert.Equal(ProvisioningFaultCode.Conflict, busy.Fault.Code);

            OperationStatus status;
            // Polls every 250 ms until CompletedAt is set, and meanwhile the state may only be
            // Queued or Running; the loop has no time limit.
            while ((status = await _client.GetOperationAsync(handle.OperationId)).CompletedAt is null)
            {
                Assert.Contains(status.State, new[] { OperationState.Queued, OperationState.Running });
                await Task.Delay(250);
            }

            Assert.Equal(OperationState.Succeeded, status.State);
            Assert.NotEmpty(status.Outcomes);
            Assert.True(status.FinalStatus!.IsComplete);
        }
        finally
        {
            // Removes 10014C's cluster, directory and list entry even when an assertion fails, so
            // later tests start clean.
            await HostFixture.DropAsync("10014C");
        }
    }

    [Fact]
    public async Task Refusals_arrive_as_the_daemons_faults()
    {
        // "outsider" is not an admin, so the daemon answers NotAuthorised.
        var outsider = await Assert.ThrowsAsync<ProvisioningException>(() => _client.SubmitConvergeAsync(
            new ConvergeDatabaseRequest { RequestId = "test:outsider", Database = "10014C", RequestedBy = "outsider" }));
        Assert.Equal(ProvisioningFaultCode.NotAuthorised, outsider.Fault.Code);

        var unknown = await Assert.ThrowsAsync<ProvisioningException>(() => _client.GetOperationAsync("no-such-operation"));
        Assert.Equal(ProvisioningFaultCode.NotFound, unknown.Fault.Code);

        // Writes one broken line straight to the socket and reads one reply line, which must carry
        // the InvalidRequest code.
        using var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
        await socket.ConnectAsync(new UnixDomainSocketEndPoint(_socket));
        await socket.SendAsync("{not json\n"u8.ToArray());
        using var reader = new StreamReader(new NetworkStream(socket));
        Assert.Contains("\"code\":\"InvalidRequest\"", await reader.ReadLineAsync());
    }
}
