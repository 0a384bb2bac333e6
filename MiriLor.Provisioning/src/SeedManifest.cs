/*
 * Parses a tab-separated manifest in a seed directory into records, and reads that directory's git
 * metadata to get a short commit id without running git. Read and ReadRevision are independent,
 * and each takes the seed root. They return an empty list or null when a file they need is absent.
 * The revision lookup follows a symbolic HEAD to a loose ref file, then falls back to scanning
 * packed-refs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MiriLor.Provisioning;

/// <summary>One row of the content seed's manifest.tsv.</summary>
public sealed record SeedManifestEntry
{
    public required string File { get; init; }
    public required string Tier { get; init; }
    public required string Table { get; init; }
    public required string Mode { get; init; }
    public string Requires { get; init; } = string.Empty;

    /// <summary>Provisioning rows (<c>create-only</c>) are the ones an import plans.</summary>
    public bool IsProvisioning => Mode.Equals("create-only", StringComparison.OrdinalIgnoreCase);
}

/// <summary>Reads the content seed's manifest.tsv + its applied revision.</summary>
public static class SeedManifest
{
    /// <summary>
    /// A missing manifest yields an empty list rather than an exception.
    /// </summary>
    public static IReadOnlyList<SeedManifestEntry> Read(string seedRoot)
    {
        var path = Path.Combine(seedRoot, "manifest.tsv");
        if (!File.Exists(path)) return Array.Empty<SeedManifestEntry>();
        var entries = new List<SeedManifestEntry>();
        foreach (var raw in File.ReadLines(path))
        {
            if (string.IsNullOrWhiteSpace(raw) || raw.StartsWith('#')) continue;
            var c = raw.Split('\t');
            // Mode sits in column 4, so a row needs five columns; columns 3, 5 and 6 are dropped,
            // and Requires is read only when an eighth column exists.
            if (c.Length < 5) continue;
            entries.Add(new SeedManifestEntry
            {
                File = c[0], Tier = c[1], Table = c[2], Mode = c[4],
                Requires = c.Length > 7 ? c[7].Trim() : string.Empty
            });
        }
        return entries;
    }

    /// <summary>Current HEAD commit of the seed repo (short sha), if determinable.</summary>
    public static string? ReadRevision(string seedRoot)
    {
        try
        {
            var headFile = Path.Combine(seedRoot, ".git", "HEAD");
            if (!File.Exists(headFile)) return null;
            var head = File.ReadAllText(headFile).Trim();
            // A detached HEAD holds the sha itself; otherwise the text after "ref:" is the ref
            // path, e.g. refs/heads/main.
            if (!head.StartsWith("ref:", StringComparison.Ordinal)) return Shorten(head);
            var refPath = head[4..].Trim();
            var refFile = Path.Combine(seedRoot, ".git", refPath.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(refFile)) return Shorten(File.ReadAllText(refFile).Trim());
            // When no loose ref file exists, packed-refs lines of the form "sha refname" are
            // matched; lines starting with '^' are skipped.
            var packed = Path.Combine(seedRoot, ".git", "packed-refs");
            if (!File.Exists(packed)) return null;
            foreach (var line in File.ReadLines(packed))
            {
                if (line.StartsWith('#') || line.StartsWith('^')) continue;
                var parts = line.Split(' ', 2);
                if (parts.Length == 2 && parts[1].Trim() == refPath) return Shorten(parts[0]);
            }
            return null;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException) { return null; }
    }

    /// <summary>
    /// A 40-character sha yields its first seven characters; shorter strings pass through
    /// unchanged.
    /// </summary>
    private static string Shorten(string sha) => sha.Length >= 7 ? sha[..7] : sha;
}
