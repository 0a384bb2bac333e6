using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using MiriLor.ZendazaSystem.Configuration;

namespace MiriLor.ZendazaSystem.Services
{
    /// <summary>
    /// Service to manage application settings in the appsettings.ini file.
    /// Updates specific configuration sections using Reflection.
    /// </summary>
    public class SystemConfigService
    {
        private const int MaxCommentWidth = 70;
        private const char CommentCharacter = ';';

        private readonly string IniPath = 
            ZendazaSystemConstants.INI_CONFIG_PATH;

        private const string SessionReaperOptionsHeader = "SessionReaper";

        public async Task SaveSessionReaperOptionsAsync(
            SessionReaperOptions options)
        {
            await SaveOptionsAsync(options, SessionReaperOptionsHeader);
        }

        /// <summary>
        /// Core engine that dynamically reads/writes a INI section, 
        /// using reflection and descriptions from the options class.
        /// </summary>
        private async Task SaveOptionsAsync<T>(
            T options, string sectionName)
            where T : class
        {
            List<string> lines;
            // 1. Read current file
            lines = File.Exists(IniPath) ?
                (await File.ReadAllLinesAsync(IniPath)).ToList() :
                [];

            // 2. Find or append the requested section
            var header = $"[{sectionName}]";
            // Section headers are matched after trimming and ignoring case; only the first
            // occurrence is updated.
            int sectionIndex = lines
                .FindIndex(l => l.Trim()
                .Equals(header, StringComparison.OrdinalIgnoreCase));

            if (sectionIndex == -1)
            {
                // Gracefully append the new section if it doesn't exist
                if (lines.Count > 0 &&
                    !string.IsNullOrWhiteSpace(lines.Last()))
                {
                    lines.Add("");
                }

                lines.Add(header);
                // The new header is the last line, so every property below falls to the insert
                // branch.
                sectionIndex = lines.Count - 1;
            }

            // 3. Iterate through properties using Reflection
            foreach (var property in typeof(T).GetProperties(
                BindingFlags.Public | BindingFlags.Instance))
            {
                object val = property.GetValue(options);
                // Booleans are written in lower case, as "true" or "false"; null becomes an empty
                // value.
                var valueStr = (val is bool b) ?
                    b.ToString().ToLower() : (val?.ToString() ?? "");
                var keyName = property.Name;

                // Extract description and prepare it for multi-line wrapping
                var descAttribute = property.GetCustomAttribute<DescriptionAttribute>();
                var comments = descAttribute != null ?
                        WrapText(descAttribute.Description, MaxCommentWidth) : [];

                // 4. Find where this setting lives in the file to update it
                int targetLineIndex = -1;
                for (int i = sectionIndex + 1; i < lines.Count; i++)
                {
                    var l = lines[i].Trim();

                    // Exit if we hit the start of a brand new section
                    if (l.StartsWith('[') && l.EndsWith(']'))
                        break;

                    // A key only matches when written with no space before "=", so "Key = 1" is
                    // not found and a second entry gets appended.
                    if (l.StartsWith($"{keyName}=", 
                        StringComparison.OrdinalIgnoreCase))
                    {
                        targetLineIndex = i;
                        break;
                    }
                }

                // 5. Update or Insert the configuration line
                if (targetLineIndex != -1)
                {
                    // Found the existing value! Update it in-place.
                    lines[targetLineIndex] = $"{keyName}={valueStr}";

                    // Clean up any old orphaned description comments directly above the value
                    int cleanupIndex = targetLineIndex - 1;
                    // Every comment line directly above the key, up to the header, is dropped and
                    // rewritten, so hand-written notes there are lost.
                    while (cleanupIndex > sectionIndex &&
                        lines[cleanupIndex].Trim().StartsWith(CommentCharacter))
                    {
                        lines.RemoveAt(cleanupIndex);
                        cleanupIndex--;
                        // The removal shifts the key one line up, so its index must follow or the
                        // new comments land below it.
                        targetLineIndex--; // Shift tracking index back because of deletion
                    }

                    // Inject the freshly wrapped comments cleanly above the updated value
                    for (int i = 0; i < comments.Count; i++)
                    {
                        lines.Insert(targetLineIndex + i, $"{CommentCharacter} {comments[i]}");
                    }
                }
                else
                {
                    // Value is missing. Find where to place it safely at the end of this section.
                    int insertTarget = sectionIndex + 1;

                    // Traverse until the boundary of the next section or end of the file
                    for (int i = sectionIndex + 1; i < lines.Count; i++)
                    {
                        var l = lines[i].Trim();
                        if (l.StartsWith('[') && l.EndsWith(']'))
                            break;

                        // Blank lines and comments at the end of the section are counted, so new
                        // keys go after them, just before the next header.
                        insertTarget = i + 1;
                    }

                    // Keep formatting pretty with an empty blank line gap if possible
                    if (insertTarget > sectionIndex + 1 && 
                        !string.IsNullOrWhiteSpace(lines[insertTarget - 1]))
                    {
                        lines.Insert(insertTarget++, "");
                    }

                    // Insert comments followed by the actual value setting
                    foreach (var c in comments)
                    {
                        lines.Insert(insertTarget++, $"{CommentCharacter} {c}");
                    }

                    lines.Insert(insertTarget, $"{keyName}={valueStr}");
                }
            }

            // 6. Flush changes back to disk
            await File.WriteAllLinesAsync(IniPath, lines);
        }

        /// <summary>
        /// Splits a single string across a fixed character width boundary, returning multiple clean lines.
        /// </summary>
        private static List<string> WrapText(string text, int maxWidth)
        {
            var lines = new List<string>();
            if (string.IsNullOrEmpty(text)) return lines;

            var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var currentLine = new StringBuilder();

            foreach (var word in words)
            {
                // Words longer than the width are never split; a 90-character word becomes its own
                // 90-character line.
                if (currentLine.Length > 0 && 
                    (currentLine.Length + word.Length + 1 > maxWidth))
                {
                    lines.Add(currentLine.ToString());
                    currentLine.Clear();
                }

                if (currentLine.Length > 0)
                    currentLine.Append(' ');

                currentLine.Append(word);
            }

            if (currentLine.Length > 0)
                lines.Add(currentLine.ToString());

            return lines;
        }
    }
}
