/*
 * Data for a document viewer: the viewing user, the document's name and type, a download URL and
 * optional inline content.
 */
namespace DradaRex.WebUI.Models;

public class DocumentViewerViewModel
{
    public string Username { get; set; } = "";
    public string DocumentName { get; set; } = "";
    public string FileType { get; set; } = "";
    public string DownloadUrl { get; set; } = "";

    public string? Content { get; set; }
}
