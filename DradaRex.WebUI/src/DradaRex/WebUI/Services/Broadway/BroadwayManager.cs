using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using MiriLor.DatabaseORM;

namespace DradaRex.WebUI.Services.Broadway;

/// <summary>
/// One signed-in user's web session: its key and the Broadway display running the desktop
/// application for it.
/// </summary>
public sealed class BroadwaySession
{
    public required string Username { get; init; }
    public required string SessionKey { get; init; }
    public DateTime CreationTime { get; } = DateTime.UtcNow;
    public DateTime LastHeartbeatTime { get; set; } = DateTime.UtcNow;
    public int Port { get; init; }

    internal Process? Display { get; set; }
    internal Process? SecondWindow { get; set; }
    internal List<Process> Processes { get; } = new();
}

/// <summary>
/// Keeps one session per user. Each runs GTK's broadwayd on its own port (display :N listens on
/// 8080 + N) and the desktop application in it with GDK_BACKEND=broadway; the host's front
/// server exposes the port at /zendaza/{username}/{port}/. A newer sign-in of the same user
/// replaces the session, and its old key is reported as ended.
/// </summary>
public sealed class BroadwayManager : IDisposable
{
    private const int BasePort = 8080;
    private const int MaxDisplays = 200;

    private readonly Dictionary<string, BroadwaySession> _sessions = new(StringComparer.OrdinalIgnoreCase);
    private readonly SessionNotificationService _notifications;
    private readonly IServiceScopeFactory _scopes;
    private readonly ILogger<BroadwayManager> _logger;
    private readonly string _application;

    public BroadwayManager(SessionNotificationService notifications, IServiceScopeFactory scopes,
        IConfiguration configuration, IWebHostEnvironment environment, ILogger<BroadwayManager> logger)
    {
        _notifications = notifications;
        _scopes = scopes;
        _logger = logger;
        _application = Path.Combine(environment.ContentRootPath, configuration["Broadway:DesktopApplication"] ?? "zendaza-desktop");
    }

    /// <summary>
    /// Starts a fresh display and application for the user under this key ("b": Broadway),
    /// ending whatever session the user had. The processes start under the lock, so a stop or a
    /// newer sign-in meanwhile cannot miss them.
    /// </summary>
    public void StartSession(string username, string mode, string sessionKey)
    {
        lock (_sessions)
        {
            if (_sessions.Remove(username, out var old))
            {
                Stop(old);
                if (old.SessionKey != sessionKey)
                    _notifications.NotifyTerminated(old.SessionKey, "Your session was replaced by a newer sign-in.");
            }

            var session = new BroadwaySession { Username = username, SessionKey = sessionKey, Port = FreePort() };
            _sessions[username] = session;

            try
            {
                session.Display = Start(session, "broadwayd", ["--port", session.Port.ToString(), "--address", "127.0.0.1", $":{session.Port - BasePort}"]);
                WaitForPort(session.Port);
                StartApplication(session, window: 1);
            }
            catch (Exception e)
            {
                _logger.LogError(e, "Could not start the Broadway session of {Username} on port {Port}", username, session.Port);
            }
        }
    }

    /// <summary>Ends the user's session on logout; nothing is pushed to the browser.</summary>
    public void StopSession(string username)
    {
        lock (_sessions)
        {
            if (_sessions.Remove(username, out var session))
                Stop(session);
        }
    }

    /// <summary>
    /// Reports the session as timed out to its other pages; the desktop keeps running until the
    /// user signs in again.
    /// </summary>
    public void MarkAsTimedOut(string username)
    {
        lock (_sessions)
        {
            if (_sessions.TryGetValue(username, out var session))
                _notifications.NotifyTerminated(session.SessionKey, "Your session timed out.");
        }
    }

    /// <summary>Ends the session only if it is still the one with this key.</summary>
    public bool TerminateSession(string username, string sessionKey, string reason)
    {
        lock (_sessions)
        {
            if (!IsCurrentSession(username, sessionKey))
                return false;

            TerminateSession(username, reason);
            return true;
        }
    }

    /// <summary>Ends the user's session whatever its key, and tells its browsers why.</summary>
    public void TerminateSession(string username, string reason)
    {
        lock (_sessions)
        {
            if (!_sessions.Remove(username, out var session))
                return;

            Stop(session);
            _notifications.NotifyTerminated(session.SessionKey, reason);
        }
    }

    public bool KeepAlive(string username, string sessionKey)
    {
        lock (_sessions)
        {
            if (!IsCurrentSession(username, sessionKey))
                return false;

            _sessions[username].LastHeartbeatTime = DateTime.UtcNow;
            return true;
        }
    }

    public bool IsCurrentSession(string? username, string? sessionKey)
    {
        lock (_sessions)
        {
            return username is not null && sessionKey is not null &&
                   _sessions.TryGetValue(username, out var session) && session.SessionKey == sessionKey;
        }
    }

    /// <summary>The port of the user's running display; 0 when there is none.</summary>
    public int GetPort(string username)
    {
        lock (_sessions)
        {
            return _sessions.TryGetValue(username, out var session) && IsRunning(session.Display) ? session.Port : 0;
        }
    }

    public bool CanSpawnSecondWindow(string username)
    {
        lock (_sessions)
        {
            return _sessions.TryGetValue(username, out var session) && !IsRunning(session.SecondWindow);
        }
    }

    /// <summary>
    /// Starts a second instance of the desktop application in the user's display, unless one is
    /// still running (asked again under the lock, so two requests at once start one).
    /// </summary>
    public void SpawnSecondWindow(string username)
    {
        lock (_sessions)
        {
            if (_sessions.TryGetValue(username, out var session) && !IsRunning(session.SecondWindow))
                StartApplication(session, window: 2);
        }
    }

    public IReadOnlyList<BroadwaySession> GetAllSessions()
    {
        lock (_sessions)
        {
            return _sessions.Values.ToList();
        }
    }

    public void Dispose()
    {
        lock (_sessions)
        {
            foreach (var session in _sessions.Values)
                Stop(session);
            _sessions.Clear();
        }
    }

    private void StartApplication(BroadwaySession session, int window)
    {
        var process = Start(session, _application, [], new Dictionary<string, string>
        {
            ["GDK_BACKEND"] = "broadway",
            ["BROADWAY_DISPLAY"] = $":{session.Port - BasePort}",
            ["ZENDAZA_USER"] = session.Username,
            ["ZENDAZA_DATABASE"] = CurrentDatabase(session.Username),
            ["ZENDAZA_WINDOW"] = window.ToString()
        });
        if (window == 2)
            session.SecondWindow = process;
    }

    private static Process Start(BroadwaySession session, string fileName, string[] arguments, Dictionary<string, string>? environment = null)
    {
        var info = new ProcessStartInfo(fileName) { UseShellExecute = false };
        foreach (var argument in arguments)
            info.ArgumentList.Add(argument);
        foreach (var (name, value) in environment ?? [])
            info.Environment[name] = value;

        var process = Process.Start(info)!;
        session.Processes.Add(process);
        return process;
    }

    /// <summary>The user's current database as the application would open it (cdb_rpcs).</summary>
    private string CurrentDatabase(string username)
    {
        try
        {
            using var scope = _scopes.CreateScope();
            var state = scope.ServiceProvider.GetRequiredService<UserSessionState>();
            state.SyncWithDatabaseAsync(username, scope.ServiceProvider.GetRequiredService<ZendazaDbContextFactory>())
                .GetAwaiter().GetResult();
            return state.ActiveDatabase ?? string.Empty;
        }
        catch (Exception e)
        {
            _logger.LogWarning(e, "Could not read the current database of {Username}", username);
            return string.Empty;
        }
    }

    private void Stop(BroadwaySession session)
    {
        foreach (var process in session.Processes)
        {
            try
            {
                if (!process.HasExited)
                    process.Kill(entireProcessTree: true);
            }
            catch (InvalidOperationException)
            {
                // Already gone.
            }
            process.Dispose();
        }
        session.Processes.Clear();
    }

    private int FreePort()
    {
        for (var display = 1; display <= MaxDisplays; display++)
        {
            var port = BasePort + display;
            if (_sessions.Values.Any(s => s.Port == port))
                continue;

            try
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                listener.Start();
                listener.Stop();
                return port;
            }
            catch (SocketException)
            {
                // In use by something else.
            }
        }

        throw new InvalidOperationException("No free Broadway port.");
    }

    private static void WaitForPort(int port)
    {
        for (var attempt = 0; attempt < 50; attempt++)
        {
            try
            {
                using var client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    private static bool IsRunning(Process? process)
    {
        try
        {
            return process is not null && !process.HasExited;
        }
        catch (InvalidOperationException)
        {
            return false;
        }
    }
}
