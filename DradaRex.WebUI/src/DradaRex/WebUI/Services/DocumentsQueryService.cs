/*
 * Lists the files in a user's download folder as DocumentInfo records holding the name and the UTC
 * last-write time, sorted by file name.
 */
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Services;

/// <summary>Lists the files of /usr/local/mulidata/rpc/{user}/download, the folder the documents endpoints serve.</summary>
public class DocumentsQueryService
{
    public IReadOnlyList<DocumentInfo> List(string username)
    {
        var directory = new DirectoryInfo(Path.Combine("/usr/local/mulidata/rpc/", username, "download"));
        if (!directory.Exists)
        {
            return Array.Empty<DocumentInfo>();
        }
        // Only files directly in the folder are returned. The ordinal sort puts "B.pdf" before
        // "a.pdf".
        return directory.EnumerateFiles()
            .OrderBy(f => f.Name, StringComparer.Ordinal)
            .Select(f => new DocumentInfo { Name = f.Name, LastModifiedUtc = f.LastWriteTimeUtc })
            .ToList();
    }
}
