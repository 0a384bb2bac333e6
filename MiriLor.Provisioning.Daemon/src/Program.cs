using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.Security;
using MiriLor.Provisioning;
using MiriLor.Provisioning.Contracts;
using Microsoft.Extensions.Options;

namespace MiriLor.Provisioning.Daemon;

/// <summary>
/// The daemon's entry point.
/// </summary>
internal static class Program
{
    private static readonly JsonSerializerOptions Json = new()
    {
        WriteIndented = false,
        PropertyNameCaseInsensitive = true,
    };

    private static async Task<int> Main(string[] args)
    {
        var options = new DaemonOptions();

        for (var i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--socket" when i + 1 < args.Length: options = options with { SocketPath = args[++i] }; break;
                case "--group" when i + 1 < args.Length: options = options with { SocketGroup = args[++i] }; break;
                case "-h":
                case "--help":
                    Usage();
                    return 0;
            }
        }

        var store = new OperationStore(options.OperationHistory);
        var authorizer = new GroupProvisioningAuthorizer(options);

        var service = new ProvisioningDaemonService(
            new ProvisioningOptions(),
            options,
            authorizer,
            store,
            Log);

        using var stopping = new CancellationTokenSource();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stopping.Cancel(); };
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
        {
            try
            {
                stopping.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        };

        try
        {
            await ListenAsync(options, service, authorizer, stopping.Token);
            return 0;
        }
        catch (OperationCanceledException)
        {
            Log("stopping");
            return 0;
        }
        catch (Exception ex)
        {
            Log($"fatal: {ex}");
            return 1;
        }
        finally
        {
            TryDelete(options.SocketPath);
        }
    }

    private static async Task ListenAsync(
        DaemonOptions options,
        ProvisioningDaemonService service,
        IProvisioningAuthorizer authorizer,
        CancellationToken ct)
    {
        TryDelete(options.SocketPath);
        Directory.CreateDirectory(Path.GetDirectoryName(options.SocketPath)!);

        using var listener = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);
        listener.Bind(new UnixDomainSocketEndPoint(options.SocketPath));
        listener.Listen(16);

        ApplySocketPermissions(options);
        Log($"listening on {options.SocketPath} (group {options.SocketGroup}, mode 0660)");

        while (!ct.IsCancellationRequested)
        {
            Socket connection;
            try
            {
                connection = await listener.AcceptAsync(ct);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            // One close - one result: answer a connection, close it, accept
            // the next. Each runs on its own task so a slow converge never
            // holds up the accept loop.
            _ = Task.Run(() => ServeAsync(connection, service, authorizer, ct), CancellationToken.None);
        }
    }

    private static async Task ServeAsync(
        Socket connection,
        ProvisioningDaemonService service,
        IProvisioningAuthorizer authorizer,
        CancellationToken ct)
    {
        using (connection)
        {
            var peer = PeerCredentials.Read(connection);

            if (peer is null)
            {
                await WriteAsync(connection,
                    Failure(ProvisioningFaultCode.PeerNotPermitted, "the kernel would not identify the caller"), ct);
                return;
            }

            var permit = await authorizer.AuthorizePeerAsync(peer, ct);

            if (!permit.Permitted)
            {
                Log($"REFUSED connection from uid {peer.UserId} pid {peer.ProcessId}: {permit.Reason}");
                await WriteAsync(connection,
                    Failure(ProvisioningFaultCode.PeerNotPermitted, permit.Reason ?? "not permitted"), ct);
                return;
            }

            try
            {
                using var reader = new StreamReader(new NetworkStream(connection, ownsSocket: false), Encoding.UTF8);
                var line = await reader.ReadLineAsync(ct);

                if (line is null)
                {
                    return;
                }

                service.CurrentPeer = peer;
                var response = await DispatchAsync(line, service, ct);
                await WriteAsync(connection, response, ct);
            }
            catch (Exception ex)
            {
                Log($"error serving uid {peer.UserId}: {ex.Message}");
                await WriteAsync(connection,
                    Failure(ProvisioningFaultCode.InfrastructureUnavailable, ex.Message), ct);
            }
        }
    }

    private static async Task<string> DispatchAsync(string line, ProvisioningDaemonService service, CancellationToken ct)
    {
        JsonDocument doc;

        try
        {
            doc = JsonDocument.Parse(line);
        }
        catch (JsonException ex)
        {
            return Failure(ProvisioningFaultCode.InvalidRequest, "unparseable request: " + ex.Message);
        }

        using (doc)
        {
            if (!doc.RootElement.TryGetProperty("operation", out var opElement))
            {
                return Failure(ProvisioningFaultCode.InvalidRequest, "no operation named");
            }

            var operation = opElement.GetString() ?? string.Empty;
            doc.RootElement.TryGetProperty("payload", out var payloadElement);

            try
            {
                return operation switch
                {
                    "ping" => Success("ok"),

                    "list-contracts" => Success(await service.ListContractsAsync(ct)),

                    "contract-status" => Success(await service.GetContractStatusAsync(
                        payloadElement.GetString() ?? string.Empty, ct)),

                    "database-status" => Success(await service.GetDatabaseStatusAsync(
                        payloadElement.GetString() ?? string.Empty, ct)),

                    "converge" => Success(await service.SubmitConvergeAsync(
                        JsonSerializer.Deserialize<ConvergeDatabaseRequest>(payloadElement, Json)
                        ?? throw new ProvisioningRefusedException(ProvisioningFaultCode.InvalidRequest, "no converge request"),
                        ct)),

                    "operation" => Success(await service.GetOperationAsync(
                        payloadElement.GetString() ?? string.Empty, ct)),

                    "operations" => Success(await service.ListRecentOperationsAsync(
                        payloadElement.ValueKind == JsonValueKind.Number ? payloadElement.GetInt32() : 50, ct)),

                    _ => Failure(ProvisioningFaultCode.InvalidRequest, $"unknown operation '{operation}'")
                };
            }
            catch (ProvisioningRefusedException ex)
            {
                return Failure(ex.Code, ex.Message);
            }
            catch (ArgumentException ex)
            {
                return Failure(ProvisioningFaultCode.InvalidRequest, ex.Message);
            }
            catch (JsonException ex)
            {
                return Failure(ProvisioningFaultCode.InvalidRequest, ex.Message);
            }
        }
    }

    private static void ApplySocketPermissions(DaemonOptions options)
    {
        File.SetUnixFileMode(options.SocketPath,
            UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.GroupRead | UnixFileMode.GroupWrite);
        var psi = new ProcessStartInfo("chgrp")
        {
            RedirectStandardError = true,
        };
        psi.ArgumentList.Add(options.SocketGroup);
        psi.ArgumentList.Add(options.SocketPath);

        using var chgrp = Process.Start(psi);
        chgrp?.WaitForExit();

        if (chgrp is not null && chgrp.ExitCode != 0)
        {
            Log($"warning: could not set socket group to {options.SocketGroup}; only root will be able to connect");
        }
    }

    private static async Task WriteAsync(Socket connection, string payload, CancellationToken ct)
    {
        try
        {
            await connection.SendAsync(Encoding.UTF8.GetBytes(payload + "\n"), SocketFlags.None, ct);
        }
        catch (SocketException)
        {
            // The caller hung up before reading the answer. The operation has
            // still run - the status query is how they find out - so there is
            // nothing to do here.
        }
    }

    private static string Success(object payload) =>
        JsonSerializer.Serialize(new { ok = true, payload }, Json);

    private static string Failure(ProvisioningFaultCode code, string message) =>
        JsonSerializer.Serialize(new { ok = false, error = new { code = code.ToString(), message } }, Json);

    private static void TryDelete(string path)
    {
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }

    private static void Log(string message) =>
        Console.WriteLine($"{DateTimeOffset.UtcNow:yyyy-MM-dd HH:mm:ssZ} zendaza-provisiond: {message}");

    private static void Usage() => Console.WriteLine(
        """
        zendaza-provisiond - privileged provisioning daemon

          --socket PATH   unix socket to listen on (default /run/zendaza-provisiond.sock)
          --group NAME    group that may connect (default zendaza-provision)

        Newline-delimited JSON. One request per connection:

          {"operation":"database-status","payload":"10014A"}
          {"operation":"converge","payload":{"requestId":"...","database":"10014D",
                                             "requestedBy":"mulisu"}}

        The socket is 0660 and group-owned: that is the access control. Peer
        credentials are read from the kernel and cannot be forged, and the person
        named in a converge is verified against group membership - the daemon does
        not take the caller's word for who authorised it.
        """);
}

public sealed record DaemonOptions
{
    /// <summary>The unix socket the daemon listens on.</summary>
    public string SocketPath { get; init; } = "/run/zendaza-provisiond.sock";

    /// <summary>
    /// The group that may connect.
    /// </summary>
    public string SocketGroup { get; init; } = "zendaza-provision";

    /// <summary>
    /// User names permitted to connect, resolved from the uid the kernel
    /// reports. Empty defers entirely to the socket group.
    /// </summary>
    public IReadOnlyList<string> AllowedPeerUsers { get; init; } = [];

    /// <summary>
    /// Where the group membership files live.
    /// </summary>
    public string GroupsDirectory { get; init; } = "/usr/local/etc/mirilor/groups/";

    /// <summary>Membership required to provision a database at all.</summary>
    public string ProvisioningGroup { get; init; } = "zendaza_admins";

    /// <summary>
    /// Membership required to act on a database that already has real tenant
    /// data behind it - converging one it considers destructive.
    /// </summary>
    public string DestructiveGroup { get; init; } = "zendaza_admins";

    /// <summary>Operations kept for status queries.</summary>
    public int OperationHistory { get; init; } = 200;
}

/// <summary>
/// Authorises operations against shared group membership files - see
/// DaemonOptions.GroupsDirectory.
///
/// This reuses the same engine the CLI consults, deliberately. Checking group
/// membership inside the daemon with a second implementation would mean two
/// places to get "is this person allowed" wrong, and they would drift. The
/// daemon's additional caller check - that the peer is an allowed service
/// account - sits in front of this, not beside it.
/// </summary>
public sealed class GroupProvisioningAuthorizer : IProvisioningAuthorizer
{
    private readonly DaemonOptions _options;
    private readonly IGroupPermissionEngine _groups;

    public GroupProvisioningAuthorizer(DaemonOptions options, IGroupPermissionEngine? groups = null)
    {
        _options = options;

        // Reads the membership files directly. Constructed by hand here rather
        // than DI-resolved: the daemon loads no appsettings, and plain
        // IOptions is all the permission engine takes.
        _groups = groups ?? new FileGroupPermissionEngine(Options.Create(
            new ZendazaSecurityOptions { GroupsDirectoryPath = options.GroupsDirectory }));
    }

    public Task<AuthorizationResult> AuthorizePeerAsync(PeerIdentity peer, CancellationToken cancellationToken = default)
    {
        // The service account that forwards the database platform's calls.
        // Everything else on the host that can reach the socket is not it.
        if (_options.AllowedPeerUsers.Count == 0)
        {
            return Task.FromResult(AuthorizationResult.Allow());
        }

        var name = UserNames.Lookup(peer.UserId);

        // Allow-list, not deny-list: a uid we cannot resolve to a name is not
        // on it.
        return Task.FromResult(name is not null && _options.AllowedPeerUsers.Contains(name, StringComparer.Ordinal)
            ? AuthorizationResult.Allow()
            : AuthorizationResult.Deny(ProvisioningFaultCode.PeerNotPermitted,
                $"uid {peer.UserId} ({name ?? "unknown"}) is not permitted to use the provisioning socket"));
    }

    public Task<AuthorizationResult> AuthorizeOperationAsync(
        PeerIdentity peer, string requestedBy, string database, CancellationToken cancellationToken = default) =>
        Task.FromResult(Check(requestedBy, _options.ProvisioningGroup, "provision"));

    public Task<AuthorizationResult> AuthorizeDestructiveOperationAsync(
        PeerIdentity peer, string requestedBy, string database, CancellationToken cancellationToken = default) =>
        Task.FromResult(Check(requestedBy, _options.DestructiveGroup, "destroy and rebuild"));

    private AuthorizationResult Check(string requestedBy, string group, string verb)
    {
        if (string.IsNullOrWhiteSpace(requestedBy))
        {
            return AuthorizationResult.Deny(ProvisioningFaultCode.NotAuthorised,
                "the request did not name the person who authorised it");
        }

        try
        {
            return _groups.IsInGroup(requestedBy, group)
                ? AuthorizationResult.Allow()
                : AuthorizationResult.Deny(ProvisioningFaultCode.NotAuthorised,
                    $"{requestedBy} is not in {group} and so may not {verb} databases");
        }
        catch (Exception ex)
        {
            // Fail closed. A membership file that cannot be read must not be
            // read as group access.
            return AuthorizationResult.Deny(ProvisioningFaultCode.NotAuthorised,
                $"group membership for {requestedBy} could not be established: {ex.Message}");
        }
    }
}

/// <summary>
/// Remembers operations so a status query has something to say about one that
/// is still running.
///
/// Every operation is recorded before the first step runs and updated as it
/// goes, and a status query is true for as long as the daemon is up - not
/// just while the client waits.
/// </summary>
internal sealed class OperationStore
{
    private readonly int _historyLimit;
    private readonly ConcurrentDictionary<string, OperationStatus> _byOperationId = new(StringComparer.Ordinal);
    private readonly ConcurrentDictionary<string, string> _byRequestId = new(StringComparer.Ordinal);
    private readonly ConcurrentDictionary<string, byte> _databasesInFlight = new(StringComparer.Ordinal);
    private readonly object _pruneLock = new();

    public OperationStore(int historyLimit)
    {
        _historyLimit = historyLimit;
    }

    public OperationStatus? FindByRequestId(string requestId) =>
        _byRequestId.TryGetValue(requestId, out var operationId) &&
        _byOperationId.TryGetValue(operationId, out var status)
            ? status
            : null;

    public OperationStatus? Find(string operationId) =>
        _byOperationId.TryGetValue(operationId, out var status) ? status : null;

    public bool IsBusy(string database) => _databasesInFlight.ContainsKey(database);

    public OperationStatus Create(string requestId, string database, string requestedBy)
    {
        var status = new OperationStatus
        {
            OperationId = Guid.NewGuid().ToString("N")[..16],
            State = OperationState.Queued,
            Database = database,
            RequestedBy = requestedBy,
            Outcomes = [],
            StartedAt = DateTimeOffset.UtcNow,
        };

        _byOperationId[status.OperationId] = status;
        _byRequestId[requestId] = status.OperationId;
        _databasesInFlight[database] = 1;

        return status;
    }

    public void Update(OperationStatus status)
    {
        _byOperationId[status.OperationId] = status;

        if (status.State is OperationState.Succeeded or OperationState.Rejected
            or OperationState.Failed)
        {
            _databasesInFlight.TryRemove(status.Database, out _);
            Prune();
        }
    }

    public IReadOnlyList<OperationStatus> Recent(int limit) =>
        _byOperationId.Values
            .OrderByDescending(o => o.StartedAt)
            .Take(Math.Max(1, limit))
            .ToList();

    private void Prune()
    {
        lock (_pruneLock)
        {
            if (_byOperationId.Count <= _historyLimit)
            {
                return;
            }

            foreach (var stale in _byOperationId.Values
                         .Where(o => o.CompletedAt is not null)
                         .OrderBy(o => o.CompletedAt)
                         .Take(_byOperationId.Count - _historyLimit))
            {
                _byOperationId.TryRemove(stale.OperationId, out _);

                foreach (var pair in _byRequestId.Where(p => p.Value == stale.OperationId).ToList())
                {
                    _byRequestId.TryRemove(pair.Key, out _);
                }
            }
        }
    }
}

/// <summary>
/// Gets who is on the other end of a connection from the kernel rather than
/// from anything they sent.
///
/// SO_PEERCRED is filled in by the kernel, so it cannot be spoofed - there is
/// no field in the request that could matter here, which is the whole point.
/// It is read through libc's getsockopt.
/// </summary>
internal static class PeerCredentials
{
    private const int SOL_SOCKET = 1;
    private const int SO_PEERCRED = 17;

    [StructLayout(LayoutKind.Sequential)]
    private struct Ucred
    {
        public int Pid;
        public int Uid;
        public int Gid;
    }

    [DllImport("libc", SetLastError = true, EntryPoint = "getsockopt")]
    private static extern int getsockopt(int sockfd, int level, int optname, ref Ucred value, ref int length);

    public static PeerIdentity? Read(Socket socket)
    {
        var creds = new Ucred();
        var length = Marshal.SizeOf<Ucred>();

        if (getsockopt((int)socket.Handle, SOL_SOCKET, SO_PEERCRED, ref creds, ref length) != 0)
        {
            return null;
        }

        return new PeerIdentity
        {
            ProcessId = creds.Pid,
            UserId = creds.Uid,
            GroupId = creds.Gid,
        };
    }
}
