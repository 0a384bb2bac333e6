namespace MiriLor.ZendazaSystem.Configuration
{
    /// <summary>
    /// Where the permission groups live (one file per group, one username per line) and the golden
    /// user, who counts as a member of every group.
    /// </summary>
    public class ZendazaSecurityOptions
    {
        public string GroupsDirectoryPath { get; set; } = "/usr/local/etc/mirilor/groups/";

        public string GoldenUser { get; set; } = string.Empty;
    }
}
