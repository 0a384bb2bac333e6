/*
 * Serves two authorized pages for the signed-in user: a viewer for files in that user's download
 * directory, and a page that embeds the user's broadway session in an iframe. Both actions accept
 * the route username only when it matches the identity name ignoring case. After that check, they
 * use the identity's own spelling for everything they build. Index asks the shared BroadwayManager
 * for a port and starts a session when none is active.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using DradaRex.WebUI.Models;
using DradaRex.WebUI.Services.Broadway;

namespace DradaRex.WebUI.Controllers;

public class FrameController : Controller
{
    private readonly BroadwayManager _broadwayManager;

    public FrameController(BroadwayManager broadwayManager)
    {
        _broadwayManager = broadwayManager;
    }

    [Authorize]
    [HttpGet("/doc/{username}/{document}")]
    public async Task<IActionResult> ViewDocument(string username, string document)
    {
        if (!string.Equals(User.Identity?.Name, username, StringComparison.OrdinalIgnoreCase))
        {
            return Forbid();
        }

        // From here on the identity's casing is used, so route "ALICE" for identity "alice" builds
        // paths and links with "alice".
        username = User.Identity.Name;

        var directory = Path.GetFullPath(Path.Combine("/usr/local/mulidata/rpc/", username, "download"));
        var filePath = Path.GetFullPath(Path.Combine(directory, document));

        // GetFullPath resolves ".." segments, so a document such as "../x" lands outside the
        // directory and fails this prefix test. The trailing separator also rejects the directory
        // path itself.
        if (!filePath.StartsWith(directory + Path.DirectorySeparatorChar) || !System.IO.File.Exists(filePath))
        {
            return NotFound();
        }

        var fileType = Path.GetExtension(document).ToLowerInvariant();
        string? content = null;

        // Extensions are lowercased first, so "Notes.TXT" is read inline; any other type leaves
        // Content null and relies on the download link.
        if (fileType == ".txt")
        {
            content = await System.IO.File.ReadAllTextAsync(filePath);
        }

        var model = new DocumentViewerViewModel
        {
            Username = username,
            DocumentName = document,
            FileType = fileType,
            Content = content,
            DownloadUrl = $"/download/{username}/{document}"
        };

        return View("ViewDocument", model);
    }

    [Authorize]
    [HttpGet("/frame/{username}")]
    public IActionResult Index(string username)
    {
        if (!string.Equals(User.Identity?.Name, username, StringComparison.OrdinalIgnoreCase))
        {
            return Forbid();
        }

        username = User.Identity.Name;
        var port = _broadwayManager.GetPort(username);

        // If no broadway session is active, start one using the credentials from claims
        if (port == 0)
        {
            // Port 0 means no session; without a session_key claim none is started and the link
            // below is built with port 0.
            var sessionKey = User.FindFirst("session_key")?.Value;
            if (!string.IsNullOrEmpty(sessionKey))
            {
                _broadwayManager.StartSession(username, "b", sessionKey);
                // The port is read again because StartSession is not used for its result here.
                port = _broadwayManager.GetPort(username);
            }
        }

        var broadwayLink = $"/zendaza/{username}/{port}/";

        var model = new IFrameModel
        {
            BroadwayLink = broadwayLink
        };

        return View("Iframe", model);
    }
}
