/*
 * Lets a signed-in user list, upload and delete files in their own folder tree: uploads go under
 * an "upload" subfolder, listing is delegated to the query service, and deletions act only on the
 * "download" subfolder. Every action first requires the route username to match the signed-in
 * identity, and every path is made absolute and checked to lie under the user's folder before it
 * is touched. Uploaded files are afterwards passed to the chown executable to change their
 * ownership.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Contracts;
using DradaRex.WebUI.Services;

namespace DradaRex.WebUI.Controllers;

[ApiController]
[Authorize]
[Route("api/documents")]
public class DocumentsController : ControllerBase
{
    /// <summary>
    /// Serves both as the request-body cap on Upload and as the per-file length check inside it; 5
    /// × 1024 × 1024 = 5,242,880 bytes.
    /// </summary>
    private const long MaxUploadBytes = 5L * 1024 * 1024; // 5 MB

    private readonly DocumentsQueryService _query;

    public DocumentsController(DocumentsQueryService query)
    {
        _query = query;
    }

    [HttpGet("{username}")]
    public IActionResult List(string username)
    {
        if (!TryResolveUser(username, out var canonical))
        {
            return Forbid();
        }
        // The canonical name comes from the identity, so the query service sees the login's
        // casing, not the URL's.
        return Ok(_query.List(canonical));
    }

    [HttpPost("{username}/upload")]
    [RequestSizeLimit(MaxUploadBytes)]
    public async Task<IActionResult> Upload(string username, [FromForm] IFormFile file, [FromForm] string? destination)
    {
        if (!TryResolveUser(username, out var canonical))
        {
            return Forbid();
        }
        if (file == null || file.Length == 0)
        {
            return BadRequest("No file provided.");
        }
        if (file.Length > MaxUploadBytes)
        {
            return BadRequest("File exceeds the 5 MB limit.");
        }

        var userBaseDir = Path.GetFullPath(Path.Combine(UserRoot(canonical), "upload"));
        // A null destination targets the upload folder itself. A relative value such as "a/../.."
        // resolves above userBaseDir and an absolute one replaces the base in Path.Combine;
        // IsInside rejects both.
        var targetDir = Path.GetFullPath(Path.Combine(userBaseDir, destination ?? string.Empty));
        if (!IsInside(targetDir, userBaseDir))
        {
            return BadRequest("Invalid destination.");
        }

        // Creates any missing intermediate folders and does nothing for folders that already
        // exist.
        Directory.CreateDirectory(targetDir);
        // Only the last segment of the client's file name is kept, and FileMode.Create overwrites
        // an existing file of that name.
        var safeFileName = Path.GetFileName(file.FileName);
        var filePath = Path.Combine(targetDir, safeFileName);
        await using (var fs = new FileStream(filePath, FileMode.Create))
        {
            await file.CopyToAsync(fs);
        }
        // Runs after the stream is disposed, so the file is complete and closed when its ownership
        // changes.
        Chown(canonical, filePath);
        return Ok();
    }

    [HttpDelete("{username}/{fileName}")]
    public IActionResult Delete(string username, string fileName)
    {
        if (!TryResolveUser(username, out var canonical))
        {
            return Forbid();
        }
        if (!TryResolveDownloadFile(canonical, fileName, out var filePath))
        {
            return BadRequest("Invalid filename.");
        }
        // A missing file gives 404 here, whereas BulkDelete skips it without an error.
        if (!System.IO.File.Exists(filePath))
        {
            return NotFound();
        }
        System.IO.File.Delete(filePath);
        return Ok();
    }

    [HttpPost("{username}/bulk-delete")]
    public IActionResult BulkDelete(string username, [FromBody] List<string> fileNames)
    {
        if (!TryResolveUser(username, out var canonical))
        {
            return Forbid();
        }
        if (fileNames == null || fileNames.Count == 0)
        {
            return BadRequest("No files specified.");
        }

        // Names that fail resolution or do not exist are skipped, so the count can be below the
        // list length: three names with one missing return 2.
        var deleted = 0;
        foreach (var fileName in fileNames)
        {
            if (TryResolveDownloadFile(canonical, fileName, out var filePath) && System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
                deleted++;
            }
        }
        return Ok(deleted);
    }

    /// <summary>
    /// The endpoints take the username from the URL; derive the canonical name from the
    /// authenticated identity instead. Forbid — rather than bail silently — if the URL
    /// names someone else.
    /// </summary>
    private bool TryResolveUser(string username, out string canonical)
    {
        canonical = User.Identity?.Name ?? string.Empty;
        return !string.IsNullOrEmpty(canonical)
               && canonical.Equals(username, StringComparison.OrdinalIgnoreCase);
    }

    private static string UserRoot(string username)
    {
        return Path.GetFullPath(Path.Combine("/usr/local/mulidata/rpc/", username));
    }

    private static string DownloadDir(string username)
    {
        return Path.GetFullPath(Path.Combine(UserRoot(username), "download"));
    }

    private static bool TryResolveDownloadFile(string username, string fileName, out string filePath)
    {
        var downloadDir = DownloadDir(username);
        // Path.GetFileName strips any directory part (defeats "../" and absolute paths);
        // IsInside then double-checks the result regardless.
        filePath = Path.GetFullPath(Path.Combine(downloadDir, Path.GetFileName(fileName)));
        return IsInside(filePath, downloadDir);
    }

    private static bool IsInside(string candidate, string root)
    {
        var rootFull = Path.GetFullPath(root);
        var full = Path.GetFullPath(candidate);
        // The root itself counts as inside, which is what lets an empty destination in Upload
        // write straight into the upload folder.
        if (full.Equals(rootFull, StringComparison.Ordinal))
        {
            return true;
        }
        // The trailing separator stops a sibling such as "upload2" from matching "upload" by plain
        // prefix; the comparison is ordinal, so case differences count.
        var rootWithSep = rootFull.EndsWith(Path.DirectorySeparatorChar)
            ? rootFull
            : rootFull + Path.DirectorySeparatorChar;
        return full.StartsWith(rootWithSep, StringComparison.Ordinal);
    }

    /// <summary>
    /// Passes owner:group and the path as separate arguments with no shell, waits for the process
    /// to exit, and ignores both its exit code and any exception, so Upload reports success whether
    /// or not ownership changed.
    /// </summary>
    private void Chown(string username, string filePath)
    {
        try
        {
            var startInfo = new System.Diagnostics.ProcessStartInfo("/usr/bin/chown");
            startInfo.ArgumentList.Add($"{username}:zendaza");
            startInfo.ArgumentList.Add(filePath);
            using var process = System.Diagnostics.Process.Start(startInfo);
            process?.WaitForExit();
        }
        catch (Exception)
        {
        }
    }
}
