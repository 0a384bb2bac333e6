using MiriLor.DatabaseORM;
using MiriLor.ZendazaSystem.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace MiriLor.ZendazaSystem.Security
{
    /// <summary>
    /// Implementation of ISecurityLevelEngine that retrieves security levels for RPC operations
    /// from the ContractDb database. Uses the active session's database and contract number
    /// to look up security access levels.
    /// </summary>
    public class SecurityLevelEngine(
            ZendazaDbContextFactory factory, 
            IUserSessionContext sessionContext, 
            ILogger<SecurityLevelEngine> logger) 
        : ISecurityLevelEngine
    {
        private readonly ZendazaDbContextFactory _factory = factory;
        private readonly IUserSessionContext _sessionContext = sessionContext;
        private readonly ILogger<SecurityLevelEngine> _logger = logger;

        /// <summary>
        /// Gets the numeric security level for a specific RPC operation.
        /// Queries the ContractDb database for the security access string and returns
        /// the character at the specified index position.
        /// </summary>
        /// <param name="rpcId">The RPC identifier to look up</param>
        /// <param name="feature">The specific security feature/index position within the level string</param>
        /// <returns>The numeric security level (0-9) for the specified feature</returns>
        public async Task<SecurityLevel> GetLevelAsync(
            string rpcId,
            SecurityFeature feature,
            string companyId,
            string profitCentreId)
        {
            _logger.LogDebug("Getting security level for {Rpc} @ {Company}/{ProfitCentre}",
                rpcId, companyId, profitCentreId);

            // Missing RPC id or session data yields level zero instead of throwing.
            if (string.IsNullOrEmpty(rpcId) ||
                string.IsNullOrEmpty(_sessionContext.ActiveDatabase) ||
                string.IsNullOrEmpty(_sessionContext.ContractNumber))
            {
                _logger.LogWarning("Insufficient session context to retrieve security level for {Rpc}",
                    rpcId);
                return SecurityLevel.LEVEL_ZERO;
            }

            using var context = _factory.CreateContractDbContext(
                _sessionContext.ActiveDatabase,
                _sessionContext.ContractNumber);

            // Only the first row that matches the exact company and profit centre is used; no row
            // gives a null string, and that reads as level zero.
            var secureAccess = (await context.RpcAccesses.FirstOrDefaultAsync(
                access => access.RpcId == rpcId &&
                    access.CompanyId == companyId &&
                    access.ProfitCentreId == profitCentreId
            ))?.SecureAccess212;

            // The feature's enum value is the character index, so with "0350" and index 2 the
            // level is 5.
            var level = GetLevelAt(secureAccess, (int)feature);

            _logger.LogDebug("RPC: {Rpc}, Security Index: {Index}, Level: {Level}",
                rpcId, (int)feature, level);

            return (SecurityLevel)level;
        }

        /// <summary>
        /// Gets the highest numeric security level for a specific RPC operation
        /// across all companies and profit centres.
        /// </summary>
        /// <param name="rpcId">The RPC identifier to look up</param>
        /// <param name="feature">The specific security feature/index position within the level string</param>
        /// <returns>The integer security level (0-9) for the specified feature</returns>
        public async Task<SecurityLevel> GetLevelAsync(string rpcId, SecurityFeature feature)
        {
            _logger.LogDebug("Getting maximum security level for {Rpc} across all companies", rpcId);
            if (string.IsNullOrEmpty(rpcId) ||
                string.IsNullOrEmpty(_sessionContext.ActiveDatabase) ||
                string.IsNullOrEmpty(_sessionContext.ContractNumber))
            {
                _logger.LogWarning("Insufficient session context to retrieve security level for {Rpc}", rpcId);
                return SecurityLevel.LEVEL_ZERO;
            }
            using var context = _factory.CreateContractDbContext(
                _sessionContext.ActiveDatabase,
                _sessionContext.ContractNumber);
            var accesses = await context.RpcAccesses
                .Where(access => access.RpcId == rpcId)
                .Select(access => access.SecureAccess212)
                .ToListAsync();
            if (accesses.Count == 0)
            {
                _logger.LogDebug("No security records found for {Rpc}", rpcId);
                return SecurityLevel.LEVEL_ZERO;
            }
            // The highest digit at this index across every row wins; for "12" and "31" at index 0
            // the level is 3.
            var maxLevel = accesses.Max(s => GetLevelAt(s, (int)feature));
            _logger.LogDebug("RPC: {Rpc}, Security Index: {Index}, Max Level: {Level}",
                rpcId, (int)feature, maxLevel);
            return (SecurityLevel)maxLevel;
        }

        /// <summary>
        /// Checks if a user has at least the required security level for an RPC operation.
        /// </summary>
        /// <param name="rpcId">The RPC identifier to check</param>
        /// <param name="feature">The security feature (position in access string) to check</param>
        /// <param name="requiredLevel">The minimum required security level</param>
        /// <returns>True if the user has the required level; otherwise, false</returns>
        public async Task<bool> HasLevelAsync(
            string rpcId,
            SecurityFeature feature,
            SecurityLevel requiredLevel,
            string companyId,
            string profitCentreId)
        {
            _logger.LogDebug("Checking security level for CompanyId and ProfitCentreId");

            if (string.IsNullOrEmpty(rpcId))
            {
                return false;
            }

            if (string.IsNullOrEmpty(_sessionContext.ActiveDatabase) ||
                string.IsNullOrEmpty(_sessionContext.ContractNumber))
            {
                _logger.LogError("_sessionContext contains null/empty values: " +
                    "ActiveDatabase[{ActiveDatabase}], ContractNumber[{ContractNumber}]",
                    _sessionContext.ActiveDatabase, _sessionContext.ContractNumber);
                return false;
            }

            using var context = _factory.CreateContractDbContext(
                _sessionContext.ActiveDatabase,
                _sessionContext.ContractNumber);

            var secureAccess = (await context.RpcAccesses.FirstOrDefaultAsync(
                access => access.RpcId == rpcId &&
                    access.CompanyId == companyId &&
                    access.ProfitCentreId == profitCentreId
            ))?.SecureAccess212;

            var level = GetLevelAt(secureAccess, (int)feature);

            _logger.LogDebug("RPC: {Rpc}, Security Index: {Index}, Level: {Level}, Required Level: {RequiredLevel}",
                rpcId, (int)feature, level, (int)requiredLevel);

            // A missing row or an unusable character counts as zero, so a required level of zero
            // always passes once the session checks succeed.
            return level >= (int)requiredLevel;
        }

        /// <summary>
        /// Checks if a user has at least the required security level for an RPC operation
        /// across all companies and profit centres.
        /// </summary>
        /// <param name="rpcId">The RPC identifier to check</param>
        /// <param name="feature">The security feature (position in access string) to check</param>
        /// <param name="requiredLevel">The minimum required security level</param>
        /// <returns>True if any company/profit centre has the required level</returns>
        public async Task<bool> HasLevelAsync(string rpcId, SecurityFeature feature, SecurityLevel requiredLevel)
        {
            _logger.LogDebug("Checking Security Level across all Companies and ProfitCentres");
            if (string.IsNullOrEmpty(rpcId))
            {
                return false;
            }
            if (string.IsNullOrEmpty(_sessionContext.ActiveDatabase) ||
                string.IsNullOrEmpty(_sessionContext.ContractNumber))
            {
                _logger.LogError("_sessionContext contains null/empty values: " +
                    "ActiveDatabase[{ActiveDatabase}], ContractNumber[{ContractNumber}]",
                    _sessionContext.ActiveDatabase, _sessionContext.ContractNumber);
                return false;
            }
            using var context = _factory.CreateContractDbContext(
                _sessionContext.ActiveDatabase,
                _sessionContext.ContractNumber);
            var accesses = await context.RpcAccesses
                .Where(access => access.RpcId == rpcId)
                .Select(access => access.SecureAccess212)
                .ToListAsync();
            if (accesses.Count == 0)
            {
                // With no rows this returns false even for a required level of zero, unlike the
                // single-company overload.
                return false;
            }
            var maxLevel = accesses.Max(s => GetLevelAt(s, (int)feature));
            _logger.LogDebug("RPC: {Rpc}, Security Index: {Index}, Level: {Level}, Required Level: {RequiredLevel}",
                rpcId, (int)feature, maxLevel, (int)requiredLevel);
            return maxLevel >= (int)requiredLevel;
        }

        /// <summary>
        /// Safely extracts a character from a string at the specified index and converts it to a number.
        /// </summary>
        /// <param name="secureAccess">The security access string</param>
        /// <param name="index">The index position</param>
        /// <returns>The numeric value (0-9) or 0 if invalid</returns>
        private static int GetLevelAt(string secureAccess, int index)
        {
            // Out-of-range indexes, short strings and null all collapse to zero instead of
            // throwing.
            if (string.IsNullOrEmpty(secureAccess) || index < 0 || index >= secureAccess.Length)
            {
                return 0;
            }

            char levelChar = secureAccess[index];

            // Check if the character is a digit and convert it
            if (!char.IsDigit(levelChar))
            {
                return 0;
            }

            return (int)char.GetNumericValue(levelChar);
        }
    }
}
