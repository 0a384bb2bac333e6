namespace MiriLor.Provisioning.Daemon;

/// <summary>
/// Uid to username resolution for the audit log.
///
/// Read straight from /etc/passwd; an unreadable file or an unknown uid yields null.
/// </summary>
internal static class UserNames
{
    public static string? Lookup(int uid)
    {
        try
        {
            foreach (var line in File.ReadLines("/etc/passwd"))
            {
                var fields = line.Split(':');
                // Field three of a passwd line holds the uid; lines with fewer than three fields,
                // or a uid that is not an integer, are skipped.
                if (fields.Length > 2 && int.TryParse(fields[2], out var entryUid) && entryUid == uid)
                    return fields[0];
            }
        }
        catch (IOException) { }
        catch (UnauthorizedAccessException) { }
        // A read error and an unknown uid both give null, so the caller cannot tell them apart.
        return null;
    }
}
