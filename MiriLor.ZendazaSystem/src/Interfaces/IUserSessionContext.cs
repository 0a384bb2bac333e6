/*
 * Exposes the current session's contract number and active database as read-only strings.
 */
namespace MiriLor.ZendazaSystem.Interfaces;

public interface IUserSessionContext
{
    string ContractNumber { get; }
    string ActiveDatabase { get; }
}
