namespace MiriLor.ZendazaSystem.Security;

public interface IGroupPermissionEngine
{
    /// <summary>
    /// Checks if a user has membership in a specific security group.
    /// </summary>
    bool IsInGroup(string username, string groupName);

    /// <summary>
    /// Gets all users belonging to a specific group.
    /// </summary>
    string[] GetUsersInGroup(string groupName);

    /// <summary>
    /// Adds a user to a security group.
    /// </summary>
    void AddUserToGroup(string username, string groupName);

    /// <summary>
    /// Removes a user from a security group.
    /// </summary>
    void RemoveUserFromGroup(string username, string groupName);

    /// <summary>
    /// Gets all available security groups.
    /// </summary>
    string[] GetAllAvailableGroups();
}

/// <summary>
/// Well-known group names for the application.
/// </summary>
public static class UserGroups
{
    /// <summary>
    /// These are the stored group names, so changing a value breaks membership already saved under
    /// the old name.
    /// </summary>
    public const string SysAdmin = "sys_admins";
    public const string ZendazaAdmin = "zendaza_admins";
}
