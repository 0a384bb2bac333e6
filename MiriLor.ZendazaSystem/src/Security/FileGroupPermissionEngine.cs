using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Extensions.Options;
using MiriLor.ZendazaSystem.Configuration;
using MiriLor.ZendazaSystem.IO.Files;

namespace MiriLor.ZendazaSystem.Security
{
    /// <summary>
    /// File-system based group permission engine.
    /// 
    /// Groups are represented as plain-text files located under the
    /// configured GroupsDirectoryPath, where each line contains a single username.
    /// </summary>
    public class FileGroupPermissionEngine : IGroupPermissionEngine
    {
        private readonly ZendazaSecurityOptions _options;

        /// <summary>
        /// Constructor. Receives the configured file-system security options
        /// from the IoC container.
        /// </summary>
        public FileGroupPermissionEngine(
            IOptions<ZendazaSecurityOptions> options)
        {
            _options = options.Value;
        }

        /// <summary>
        /// Returns true if the provided username exists as a line
        /// inside the specified group file.
        /// </summary>
        public bool IsInGroup(string username, string groupName)
        {
            // Null or empty usernames are never members, and this return comes before any
            // directory or file is touched.
            if (string.IsNullOrEmpty(username))
                return false;

            // Ensure the groups directory exists
            FileSystemIntegrity.EnsureDirectoryExists(_options.GroupsDirectoryPath);

            // Retrieve the full path to the group file, creating it if necessary.
            var groupFile = 
                EnsureGroupFileExists(groupName);

            // The golden user is accepted only after the group file has been resolved, so an
            // invalid group name still throws for the golden user too.
            if (IsGoldenUser(username))
                return true;

            // Read all lines and compare trimmed
            var lines = System.IO.File.ReadAllLines(groupFile);
            return lines.Any(line => 
                line.Trim().Equals(username, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns all usernames found in the specified group file.
        /// </summary>
        public string[] GetUsersInGroup(string groupName)
        {
            // This also validates the group name and creates a missing file seeded with the golden
            // user, so reading a new group returns that single entry.
            var groupFile = EnsureGroupFileExists(groupName);

            // Read all non-empty lines and parse into string collection
            return System.IO.File.ReadAllLines(groupFile)
                .Select(l => l.Trim())
                .Where(l => !string.IsNullOrEmpty(l))
                .ToArray();
        }

        public void AddUserToGroup(string username, string groupName)
        {
            if (string.IsNullOrEmpty(username))
                return;

            var groupFile = EnsureGroupFileExists(groupName);

            // Reading through GetUsersInGroup rewrites the whole file without blank lines and with
            // trimmed names whenever a user is added.
            var users = GetUsersInGroup(groupName).ToList();
            if (!users.Any(u =>
                    u.Equals(username, StringComparison.OrdinalIgnoreCase)))
            {
                // User not already listed -> add them and save group file
                users.Add(username);
                System.IO.File.WriteAllLines(groupFile, users);
            }
        }

        public void RemoveUserFromGroup(string username, string groupName)
        {
            if (string.IsNullOrEmpty(username))
                return;

            // Protected names are matched in lower case against the listed values, while the
            // golden user is matched ignoring case; either one throws instead of returning
            // silently.
            if (ProtectedUsers.Values.Contains(username.ToLower()) || IsGoldenUser(username))
            {
                throw new InvalidOperationException(
                    $"User {username} is protected and cannot be removed from groups.");
            }

            var groupFile = EnsureGroupFileExists(groupName);

            var users = GetUsersInGroup(groupName).ToList();
            var user = users.FirstOrDefault(u =>
                    u.Equals(username, StringComparison.OrdinalIgnoreCase));
            // Only the first case-insensitive match is removed; duplicate lines of the same user
            // survive a single call.
            if (user != null)
            {
                // User is listed -> remove them and save group file
                users.Remove(user);
                System.IO.File.WriteAllLines(groupFile, users);
            }
        }

        public string[] GetAllAvailableGroups()
        { 
            FileSystemIntegrity.EnsureDirectoryExists(_options.GroupsDirectoryPath);
            // Every file in the directory counts as a group, whatever its content or extension.
            return System.IO.Directory
                .GetFiles(_options.GroupsDirectoryPath)
                .Select(System.IO.Path.GetFileName)
                .Where(n => n != null)
                .Cast<string>()
                .ToArray();
        }

        private string EnsureGroupFileExists(string groupName)
        {
            // Combine is given the group name as it stands, so a rooted name replaces the base
            // path; the relative-path check below catches that.
            var path = Path.Combine(
                _options.GroupsDirectoryPath, groupName);

            // The group file must stay inside the configured groups directory.
            var baseDirectory = System.IO.Path.GetFullPath(
                string.IsNullOrEmpty(_options.GroupsDirectoryPath)
                    ? "."
                    : _options.GroupsDirectoryPath);
            var relative = System.IO.Path.GetRelativePath(
                baseDirectory, System.IO.Path.GetFullPath(path));
            // "." means the name resolved to the directory itself, and ".." or a leading "../"
            // means it escaped upward; a rooted result means a different drive or root, as in
            // "D:\x" against "C:\groups".
            if (relative == "." ||
                relative == ".." ||
                relative.StartsWith(".." + System.IO.Path.DirectorySeparatorChar) ||
                relative.StartsWith(".." + System.IO.Path.AltDirectorySeparatorChar) ||
                System.IO.Path.IsPathRooted(relative))
            {
                throw new ArgumentException(
                    $"Invalid group name '{groupName}'.", nameof(groupName));
            }

            // A new group file always starts with the golden user line, even when GoldenUser is
            // empty, which leaves a blank first line that GetUsersInGroup then drops.
            if (!System.IO.File.Exists(path))
            {
                // Ensure the file exists; create if missing. 
                // Creating with the GoldenUser as the first entry.
                System.IO.File.WriteAllText(path, $"{_options.GoldenUser}\n");
            }

            return path;
        }

        private bool IsGoldenUser(string username)
        {
            // Compare case-insensitively with the configured golden user
            if (!string.IsNullOrEmpty(_options.GoldenUser) &&
                username.Equals(_options.GoldenUser, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }
    }
}
