/*
 * Drives the document pages and endpoints through the web app, signed in as the admin user, on
 * real files in that user's folder tree. Each test instance gets a random tag: Place writes files
 * whose names carry the tag, and Dispose deletes every tagged file in any subfolder. Tests
 * therefore neither see each other's files nor touch untagged ones. Requests use clients that do
 * not follow redirects, so refusals of pages and downloads are read from the Location header.
 */
using System.IO.Compression;
using System.Net;
using DradaRex.WebUI.Client.Services;

namespace BackEnd.Tests.Web;

/// <summary>
/// The Documents page and its endpoints, through the web app's Program.cs, on files placed in the
/// administrator's own download folder (each test's files carry its own prefix and are removed after).
/// </summary>
[Collection("host")]
public sealed class DocumentsTests : IClassFixture<WebAppFactory>, IDisposable
{
    private const string Me = WebAppFactory.Admin;
    private static readonly string Root = $"/usr/local/mulidata/rpc/{Me}";
    /// <summary>
    /// The tag is t plus the first eight hex digits of a new GUID and a dash, for example
    /// t3f9a1c2b-.
    /// </summary>
    private readonly string _tag = "t" + Guid.NewGuid().ToString("N")[..8] + "-";
    private readonly WebAppFactory _app;

    public DocumentsTests(WebAppFactory app)
    {
        _app = app;
        Directory.CreateDirectory(Path.Combine(Root, "download"));
    }

    public void Dispose()
    {
        // AllDirectories also reaches the upload folder, so files uploaded through the app are
        // removed too, but only those carrying this instance's tag.
        foreach (var file in Directory.EnumerateFiles(Root, _tag + "*", SearchOption.AllDirectories))
            File.Delete(file);
    }

    private string Place(string name, string folder = "download")
    {
        // The known content lets the download and viewer tests compare the exact text that is
        // served.
        File.WriteAllText(Path.Combine(Root, folder, _tag + name), "content of " + name);
        return _tag + name;
    }

    [Fact]
    public async Task The_page_serves_only_the_signed_in_user()
    {
        var client = await _app.SignInAsync();

        var own = await WebAppFactory.GetPageAsync(client, $"/doc/{Me}");
        Assert.Equal(HttpStatusCode.OK, own.StatusCode);
        Assert.Contains("Document Management", await own.Content.ReadAsStringAsync());
        // A page belonging to another user is not rendered; the response is a redirect to
        // /access-denied.
        Assert.Equal("/access-denied", (await WebAppFactory.GetPageAsync(client, $"/doc/{WebAppFactory.User}")).Headers.Location?.AbsolutePath);
    }

    [Fact]
    public async Task The_list_holds_the_download_folder_s_files()
    {
        var name = Place("a.txt");

        var documents = await new DocumentsClient(await _app.SignInAsync()).GetDocumentsAsync(Me);

        var listed = Assert.Single(documents, d => d.Name == name);
        // The listed time is compared exactly with the file's UTC write time.
        Assert.Equal(File.GetLastWriteTimeUtc(Path.Combine(Root, "download", name)), listed.LastModifiedUtc);
    }

    [Fact]
    public async Task An_upload_lands_under_upload()
    {
        using var stream = new MemoryStream("uploaded"u8.ToArray());

        // An empty destination puts the file directly into the upload folder.
        Assert.True(await new DocumentsClient(await _app.SignInAsync()).UploadAsync(Me, "", _tag + "up.txt", stream));
        Assert.Equal("uploaded", File.ReadAllText(Path.Combine(Root, "upload", _tag + "up.txt")));
    }

    [Fact]
    public async Task Delete_removes_one_file()
    {
        var name = Place("a.txt");

        Assert.True(await new DocumentsClient(await _app.SignInAsync()).DeleteAsync(Me, name));
        Assert.False(File.Exists(Path.Combine(Root, "download", name)));
    }

    [Fact]
    public async Task Bulk_delete_removes_the_files_and_counts_only_those_removed()
    {
        string[] names = [Place("a.txt"), Place("b.txt"), _tag + "missing.txt"];

        // The missing name is skipped rather than failing the batch, so 2 of the 3 names are
        // counted.
        Assert.Equal(2, await new DocumentsClient(await _app.SignInAsync()).BulkDeleteAsync(Me, names));
        Assert.Empty(Directory.EnumerateFiles(Path.Combine(Root, "download"), _tag + "*"));
    }

    [Fact]
    public async Task Download_serves_one_file_as_its_type()
    {
        var name = Place("a.txt");

        var response = await (await _app.SignInAsync()).GetAsync($"/download/{Me}/{name}");

        // The media type is expected to follow the .txt extension.
        Assert.Equal("text/plain", response.Content.Headers.ContentType?.MediaType);
        Assert.Equal("content of a.txt", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Bulk_download_zips_the_selected_files()
    {
        string[] names = [Place("a.txt"), Place("b.bin")];

        var response = await (await _app.SignInAsync()).PostAsync($"/download/bulk/{Me}",
            new FormUrlEncodedContent(names.Select(n => KeyValuePair.Create("filenames", n))));

        using var zip = new ZipArchive(await response.Content.ReadAsStreamAsync());
        // The zip entries keep the posted names, flat and in posted order.
        Assert.Equal(names, zip.Entries.Select(e => e.FullName));
    }

    [Fact]
    public async Task The_viewer_shows_text_and_links_other_types()
    {
        var text = Place("a.txt");
        var other = Place("b.bin");
        var client = await _app.SignInAsync();

        // A text file is shown inline in a pre block; the .bin file gets no pre block, only a link
        // to its download route.
        Assert.Contains("<pre class=\"border rounded p-3 bg-light\">content of a.txt</pre>", await client.GetStringAsync($"/doc/{Me}/{text}"));
        var page = await client.GetStringAsync($"/doc/{Me}/{other}");
        Assert.DoesNotContain("<pre", page);
        Assert.Contains($"href=\"/download/{Me}/{other}\"", page);
    }

    [Fact]
    public async Task Another_user_s_files_are_refused()
    {
        var client = await _app.SignInAsync();
        var other = WebAppFactory.User;

        // API routes answer another user's folder with 403, while the download and page routes
        // redirect to /access-denied.
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync($"/api/documents/{other}")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await client.DeleteAsync($"/api/documents/{other}/a.txt")).StatusCode);
        Assert.Equal("/access-denied", (await client.GetAsync($"/download/{other}/a.txt")).Headers.Location?.AbsolutePath);
        Assert.Equal("/access-denied", (await client.GetAsync($"/doc/{other}/a.txt")).Headers.Location?.AbsolutePath);
    }

    [Fact]
    public async Task Names_leaving_the_user_s_folders_are_refused_or_skipped()
    {
        Directory.CreateDirectory(Path.Combine(Root, "upload"));
        var outside = Place("kept.txt", "upload");
        var client = await _app.SignInAsync();

        var upload = new MultipartFormDataContent { { new StringContent("x"), "file", "x.txt" }, { new StringContent("../../other"), "destination" } };
        var refused = await client.PostAsync($"/api/documents/{Me}/upload", upload);
        Assert.Equal("Invalid destination.", await refused.Content.ReadAsStringAsync());

        // A name that climbs from download into upload is skipped: nothing is deleted, the zip is
        // empty, and the file is still there.
        Assert.Equal(0, await new DocumentsClient(client).BulkDeleteAsync(Me, ["../upload/" + outside]));
        var zip = await client.PostAsync($"/download/bulk/{Me}", new FormUrlEncodedContent([KeyValuePair.Create("filenames", "../upload/" + outside)]));
        Assert.Empty(new ZipArchive(await zip.Content.ReadAsStreamAsync()).Entries);
        Assert.True(File.Exists(Path.Combine(Root, "upload", outside)));
    }

    [Fact]
    public async Task Empty_uploads_and_empty_selections_are_refused_with_their_message()
    {
        var client = await _app.SignInAsync();

        // A zero-length file is treated as no file, and an empty JSON array or empty form each get
        // their own plain-text message.
        var upload = new MultipartFormDataContent { { new ByteArrayContent([]), "file", "empty.txt" } };
        Assert.Equal("No file provided.", await (await client.PostAsync($"/api/documents/{Me}/upload", upload)).Content.ReadAsStringAsync());
        Assert.Equal("No files specified.", await (await client.PostAsync($"/api/documents/{Me}/bulk-delete", System.Net.Http.Json.JsonContent.Create(Array.Empty<string>()))).Content.ReadAsStringAsync());
        Assert.Equal("No files selected for download.", await (await client.PostAsync($"/download/bulk/{Me}", new FormUrlEncodedContent([]))).Content.ReadAsStringAsync());
    }
}
