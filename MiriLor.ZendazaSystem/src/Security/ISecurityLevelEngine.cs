using System.Threading.Tasks;

namespace MiriLor.ZendazaSystem.Security;

/// <summary>
/// Callers that need a minimum access level should use HasLevelAsync rather than comparing levels
/// themselves.
/// </summary>
public interface ISecurityLevelEngine
{
    /// <summary>
    /// Gets the assigned security level for a user and feature.
    /// Returns SecurityLevel.LEVEL_ZERO if no permission exists.
    /// </summary>
    Task<SecurityLevel> GetLevelAsync(string rpcId, SecurityFeature feature, string companyId, string profitCentreId);

    /// <summary>
    /// Gets the assigned security level for a user and feature across all scopes.
    /// Returns SecurityLevel.LEVEL_ZERO if no permission exists.
    /// </summary>
    Task<SecurityLevel> GetLevelAsync(string rpcId, SecurityFeature feature);

    /// <summary>
    /// Checks if a user has at least the required level for a feature.
    /// </summary>
    Task<bool> HasLevelAsync(string rpcId, SecurityFeature feature, SecurityLevel requiredLevel, string companyId, string profitCentreId);

    /// <summary>
    /// Checks if a user has at least the required level for a feature across all scopes.
    /// </summary>
    Task<bool> HasLevelAsync(string rpcId, SecurityFeature feature, SecurityLevel requiredLevel);
}

/// <summary>
/// Represents a security feature that can have levels defined.
/// Each feature has 10 levels (SecurityLevel 0-9) where higher means more access.
/// </summary>
public enum SecurityFeature
{
    /// <summary>
    /// The explicit value is the feature's numeric identifier, so it must not change once levels
    /// are stored against it.
    /// </summary>
    UserSessionManagement = 230,
}

/// <summary>
/// Represents the security level for a feature.
/// Higher values indicate more access.
/// </summary>
public enum SecurityLevel : int
{
    /// <summary>
    /// Level zero is what GetLevelAsync returns when no permission exists, so it means no access.
    /// </summary>
    LEVEL_ZERO = 0,
    LEVEL_ONE = 1,
    LEVEL_TWO = 2,
    LEVEL_THREE = 3,
    LEVEL_FOUR = 4,
    LEVEL_FIVE = 5,
    LEVEL_SIX = 6,
    LEVEL_SEVEN = 7,
    LEVEL_EIGHT = 8,
    /// <summary>
    /// Nine is the highest level; the values 0 to 9 are ordered so a numeric comparison gives "at
    /// least" checks.
    /// </summary>
    LEVEL_NINE = 9,
}
