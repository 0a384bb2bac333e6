using MiriLor.ZendazaSystem.Configuration;
using System.Diagnostics;

namespace MiriLor.ZendazaSystem.IO.Files
{
    public static class FileSystemIntegrity
    {
        private const string DEFAULT_USER = "muliadm";
        private const string DEFAULT_GROUP = "zendaza";

        /// <summary>
        /// Ensures that the specified directory exists on the file system.
        /// If the directory does not exist, it will be created and ownership
        /// will be set to the default "muliadm:zendaza" account.
        /// </summary>
        /// <param name="dirPath">The absolute path to the directory.</param>
        public static void EnsureDirectoryExists(string dirPath)
        {
            if (!Directory.Exists(dirPath))
            {
                // Create directory and set ownership 
                CreateDirectory(dirPath);
            }
        }

        public static void CreateDirectory(string dirPath, bool rootOwned = false)
        {
            // CreateDirectory also creates missing parents, but ownership is changed only on the
            // final directory.
            Directory.CreateDirectory(dirPath);

            if (rootOwned)
                return;

            ChangeOwnership(dirPath);
        }

        /// <summary>
        /// This runs the external chown and waits for it; its exit code is not checked, so a failed
        /// chown goes unnoticed.
        /// </summary>
        private static void ChangeOwnership(string filePath)
        {
            var chownProcess = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "chown",
                    ArgumentList = { $"{DEFAULT_USER}:{DEFAULT_GROUP}", filePath },
                    UseShellExecute = false,
                    CreateNoWindow = true
                }
            };

            chownProcess.Start();
            chownProcess.WaitForExit();
        }
    }
}
