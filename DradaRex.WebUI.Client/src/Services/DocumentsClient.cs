/*
 * Lists, uploads and deletes one user's documents under the api/documents routes. Each URL escapes
 * the username with Uri.EscapeDataString, so a name with a slash or a space stays inside one path
 * segment. Each write reports back as a bool or, for bulk delete, as a count.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using DradaRex.WebUI.Contracts;

namespace DradaRex.WebUI.Client.Services;

/// <summary>Client-side companion for the api/documents endpoints.</summary>
public sealed class DocumentsClient
{
    private readonly HttpClient _http;

    public DocumentsClient(HttpClient http)
    {
        _http = http;
    }

    public async Task<IReadOnlyList<DocumentInfo>> GetDocumentsAsync(string username)
    {
        return await _http.GetFromJsonAsync<List<DocumentInfo>>($"/api/documents/{Uri.EscapeDataString(username)}") ?? [];
    }

    /// <summary>Sends the file as the form fields "file" and "destination". Returns true on success.</summary>
    public async Task<bool> UploadAsync(string username, string destination, string fileName, Stream stream)
    {
        // Disposing the form also disposes the StreamContent and with it the caller's stream, so
        // the stream can't be used again after the upload.
        using var form = new MultipartFormDataContent();
        form.Add(new StreamContent(stream), "file", fileName);
        // A null destination is sent as an empty field rather than left out of the form.
        form.Add(new StringContent(destination ?? string.Empty), "destination");
        var response = await _http.PostAsync($"/api/documents/{Uri.EscapeDataString(username)}/upload", form);
        return response.IsSuccessStatusCode;
    }

    public async Task<bool> DeleteAsync(string username, string fileName)
    {
        // The file name is escaped as well, so a name holding '/' or '?' still reaches the server
        // as one segment.
        var response = await _http.DeleteAsync($"/api/documents/{Uri.EscapeDataString(username)}/{Uri.EscapeDataString(fileName)}");
        return response.IsSuccessStatusCode;
    }

    /// <summary>Returns the number of files the server removed; 0 when it refuses the request.</summary>
    public async Task<int> BulkDeleteAsync(string username, IEnumerable<string> fileNames)
    {
        // The names go as a JSON array in the body, and the count is read from the JSON response.
        var response = await _http.PostAsJsonAsync($"/api/documents/{Uri.EscapeDataString(username)}/bulk-delete", fileNames);
        return response.IsSuccessStatusCode ? await response.Content.ReadFromJsonAsync<int>() : 0;
    }
}
