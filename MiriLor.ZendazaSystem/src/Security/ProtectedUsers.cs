/*
 * Lists usernames that RemoveUserFromGroup refuses to remove, compared against the lowercased
 * username.
 */
namespace MiriLor.ZendazaSystem.Security
{
    public static class ProtectedUsers
    {
        public static readonly string[] Values = new[]
        {
            "mulisu",
            "mulias",
            "mulisc"
        };
    }
}
