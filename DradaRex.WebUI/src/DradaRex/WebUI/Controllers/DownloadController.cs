/*
 * Serves files from the signed-in user's download folder, either one at a time with a content type
 * chosen from the extension, or several packed into a zip built in memory. Both actions require
 * the route username to match the identity ignoring case, combine each requested name with the
 * user's folder, and accept it only when the resolved path starts with that folder plus a
 * separator.
 */
using System.IO.Compression;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace DradaRex.WebUI.Controllers;

[Authorize]
[Route("download")]
public class DownloadController : Controller
{
    [HttpGet("{username}/{filename}")]
    public IActionResult Download(string username, string filename)
    {
        var currentUser = User.Identity?.Name;
        if (string.IsNullOrEmpty(currentUser) || !currentUser.Equals(username, StringComparison.OrdinalIgnoreCase))
        {
            return Forbid();
        }

        var baseDir = Path.Combine("/usr/local/mulidata/rpc/", currentUser, "download");
        // GetFullPath collapses "..", so a name like "../x" resolves outside baseDir and fails the
        // prefix check below.
        var fullPath = Path.GetFullPath(Path.Combine(baseDir, filename));

        // Prevent path traversal
        if (!fullPath.StartsWith(baseDir + Path.DirectorySeparatorChar))
        {
            return BadRequest("Invalid filename.");
        }

        if (System.IO.File.Exists(fullPath))
        {
            // The whole file is read into memory before the response is sent.
            var bytes = System.IO.File.ReadAllBytes(fullPath);
            var ext = Path.GetExtension(filename).ToLowerInvariant();
            // Matching is case-insensitive because of the lowercasing; unlisted extensions, or
            // none, fall back to a generic binary type.
            var contentType = ext switch
            {
                ".pdf" => "application/pdf",
                ".png" => "image/png",
                ".jpg" or ".jpeg" => "image/jpeg",
                ".gif" => "image/gif",
                ".txt" => "text/plain",
                _ => "application/octet-stream"
            };
            return File(bytes, contentType);
        }

        return NotFound();
    }

    [HttpPost("bulk/{username}")]
    public IActionResult DownloadBulk(string username, [FromForm] List<string> filenames)
    {
        var currentUser = User.Identity?.Name;
        if (string.IsNullOrEmpty(currentUser) || !currentUser.Equals(username, StringComparison.OrdinalIgnoreCase))
        {
            return Forbid();
        }

        if (filenames == null || filenames.Count == 0)
        {
            return BadRequest("No files selected for download.");
        }

        var baseDir = Path.Combine("/usr/local/mulidata/rpc/", currentUser, "download");
        var memoryStream = new MemoryStream();

        // leaveOpen keeps memoryStream usable after the archive is disposed, and that disposal is
        // what writes the zip's central directory, so the stream must be read only after this
        // block.
        using (var archive = new System.IO.Compression.ZipArchive(memoryStream, System.IO.Compression.ZipArchiveMode.Create, leaveOpen: true))
        {
            foreach (var filename in filenames)
            {
                var fullPath = Path.GetFullPath(Path.Combine(baseDir, filename));

                // Prevent path traversal and check existence
                if (fullPath.StartsWith(baseDir + Path.DirectorySeparatorChar) && System.IO.File.Exists(fullPath))
                {
                    // The entry takes the name exactly as sent; names that fail the check or do
                    // not exist are left out silently, so the zip can be empty.
                    archive.CreateEntryFromFile(fullPath, filename);
                }
            }
        }

        // Rewinds to the start, since writing the archive left the position at the end.
        memoryStream.Position = 0;
        // Uses local server time, e.g. zendaza_export_20240131_154502.zip.
        var downloadFileName = $"zendaza_export_{DateTime.Now:yyyyMMdd_HHmmss}.zip";
        
        return File(memoryStream, "application/zip", downloadFileName);
    }
}
