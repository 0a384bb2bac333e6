/*
 * Sends requests to the provisioning daemon over a unix domain socket and turns each one-line JSON
 * answer into a typed result or a ProvisioningException. Every public call goes through SendAsync,
 * which opens a fresh connection, writes one line, reads one line and then closes.
 * IsAvailableAsync sends a ping and reports transport errors, faults and timeouts as false.
 */
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning.Client;

/// <summary>
/// Talks to zendaza-provisiond on its unix socket: one JSON line per connection,
/// <c>{"operation":...,"payload":...}</c>, answered by <c>{"ok":true,"payload":...}</c> or
/// <c>{"ok":false,"error":{"code":...,"message":...}}</c>.
/// </summary>
public sealed class ProvisioningClient(ProvisioningClientOptions options)
{
    /// <summary>True when the daemon answers a ping within the timeout.</summary>
    public async Task<bool> IsAvailableAsync(CancellationToken ct = default)
    {
        // If the caller's own token is cancelled, the exception is rethrown. An
        // OperationCanceledException while ct is still live can only come from the internal
        // timeout, so it counts as unavailable.
        try
        {
            await SendAsync<string>("ping", null, ct);
            return true;
        }
        catch (Exception ex) when (ex is SocketException or IOException or ProvisioningException
                                   || ex is OperationCanceledException && !ct.IsCancellationRequested)
        {
            return false;
        }
    }

    public Task<OperationHandle> SubmitConvergeAsync(ConvergeDatabaseRequest request, CancellationToken ct = default) =>
        SendAsync<OperationHandle>("converge", request, ct);

    public Task<OperationStatus> GetOperationAsync(string operationId, CancellationToken ct = default) =>
        SendAsync<OperationStatus>("operation", operationId, ct);

    private async Task<T> SendAsync<T>(string operation, object? payload, CancellationToken ct)
    {
        using var timeout = CancellationTokenSource.CreateLinkedTokenSource(ct);
        // One linked token covers the connect, the write and the read. With TimeoutSeconds = 5,
        // the whole exchange gets 5 seconds in total, not 5 per step.
        timeout.CancelAfter(TimeSpan.FromSeconds(options.TimeoutSeconds));

        using var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
        await socket.ConnectAsync(new UnixDomainSocketEndPoint(options.SocketPath), timeout.Token);
        // With ownsSocket set to false, the socket is disposed by its own using declaration, which
        // runs last because disposal happens in reverse order.
        await using var stream = new NetworkStream(socket, ownsSocket: false);

        // The trailing newline ends the request, because each connection carries exactly one line.
        var line = JsonSerializer.Serialize(new { operation, payload }) + "\n";
        await stream.WriteAsync(Encoding.UTF8.GetBytes(line), timeout.Token);

        using var reader = new StreamReader(stream, Encoding.UTF8);
        var answer = await reader.ReadLineAsync(timeout.Token)
                     ?? throw new IOException("the provisioning daemon closed the connection without answering");

        using var doc = JsonDocument.Parse(answer);
        var root = doc.RootElement;
        if (root.GetProperty("ok").GetBoolean())
        {
            return root.GetProperty("payload").Deserialize<T>()
                   ?? throw new IOException("the provisioning daemon answered with no payload");
        }

        var error = root.GetProperty("error");
        // A code string that doesn't match the enum becomes Unknown instead of throwing, and a
        // null message becomes empty.
        throw new ProvisioningException(new ProvisioningFault
        {
            Code = Enum.TryParse<ProvisioningFaultCode>(error.GetProperty("code").GetString(), out var code)
                ? code
                : ProvisioningFaultCode.Unknown,
            Message = error.GetProperty("message").GetString() ?? string.Empty,
        });
    }
}
