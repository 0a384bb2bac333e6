using System.Diagnostics;
using System.Text;

namespace MiriLor.Provisioning;

/// <summary>Outcome of one external command.</summary>
public sealed record ToolResult
{
    /// <summary>Process exit code; <c>-1</c> when the process could never be started or was killed by the timeout.</summary>
    public required int ExitCode { get; init; }

    /// <summary>Everything the process wrote, stdout and stderr interleaved in arrival order.</summary>
    public required string Output { get; init; }

    /// <summary>Wall-clock time the process ran.</summary>
    public required TimeSpan Duration { get; init; }

    /// <summary>True when the exit code is zero.</summary>
    public bool Succeeded => ExitCode == 0;

    /// <summary>Final non-empty line of <see cref="Output"/> - the tool's own one-line summary when it ends with one.</summary>
    public string LastLine
    {
        get
        {
            // Trimming handles Windows line endings and trailing blanks; with no output this
            // yields empty rather than throwing.
            var lines = Output.Split('\n', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            return lines.Length == 0 ? string.Empty : lines[^1];
        }
    }
}

/// <summary>
/// Runs an external tool with an argument list - never a shell string - so site names and passwords cannot be
/// reinterpreted as shell syntax. Output is captured from the first byte to the last rather than sampled after a
/// lingering pipe has been abandoned.
/// </summary>
public sealed class ProcessRunner
{
    private readonly TimeSpan _timeout;

    /// <param name="timeout">Hard ceiling for any single tool run. Defaults to thirty minutes so a hung interpreter is eventually reaped.</param>
    public ProcessRunner(TimeSpan? timeout = null) =>
        _timeout = timeout ?? TimeSpan.FromMinutes(30);

    /// <summary>
    /// Runs <paramref name="fileName"/> and waits for it, returning its exit code and combined output. Never throws
    /// for a command that merely fails - a non-zero exit is a normal outcome the caller decides about.
    /// </summary>
    public async Task<ToolResult> RunAsync(string fileName, IEnumerable<string> arguments, CancellationToken ct = default)
    {
        var startInfo = new ProcessStartInfo
        {
            FileName = fileName,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false
        };
        // Each entry reaches the tool as one argument, with spaces and quotes kept as they are.
        foreach (var argument in arguments)
            startInfo.ArgumentList.Add(argument);

        var captured = new StringBuilder();
        // Started before Start so a failed launch still reports how long it took to fail.
        var started = Stopwatch.StartNew();
        using var process = new Process { StartInfo = startInfo, EnableRaisingEvents = true };

        process.OutputDataReceived += (_, e) =>
        {
            // Both streams raise events on separate threads, so every append shares one lock to
            // keep lines whole.
            if (e.Data is not null) lock (captured) captured.AppendLine(e.Data);
        };
        process.ErrorDataReceived += (_, e) =>
        {
            if (e.Data is not null) lock (captured) captured.AppendLine(e.Data);
        };

        try
        {
            process.Start();
        }
        catch (Exception ex) // the binary is missing or not executable
        {
            return new ToolResult { ExitCode = -1, Output = $"could not start {fileName}: {ex.Message}", Duration = started.Elapsed };
        }
        // Reading begins only after Start succeeds; events are wired beforehand so no early line
        // is lost.
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();

        // Linked to the caller's token, so caller cancellation and the timeout both take the same
        // kill path and return -1.
        using var timeout = CancellationTokenSource.CreateLinkedTokenSource(ct);
        timeout.CancelAfter(_timeout);
        try
        {
            await process.WaitForExitAsync(timeout.Token);
        }
        catch (OperationCanceledException)
        {
            // Killing the whole tree also stops children the tool spawned; a process that exits
            // just before the kill throws InvalidOperationException, which is ignored.
            try { process.Kill(entireProcessTree: true); } catch (InvalidOperationException) { /* already gone */ }
            lock (captured) captured.AppendLine($"[timed out after {_timeout}]");
            return new ToolResult { ExitCode = -1, Output = captured.ToString(), Duration = started.Elapsed };
        }

        // Read under the lock because a late output callback may still be appending; the exit code
        // is final once the wait returns.
        lock (captured) return new ToolResult { ExitCode = process.ExitCode, Output = captured.ToString(), Duration = started.Elapsed };
    }
}
