/*
 * Exception that carries the name of the database whose licence limit was hit; LoginModel puts
 * that name into its redirect.
 */
namespace DradaRex.WebUI.Exceptions;

public class LicenceLimitReachedException : Exception
{
    public string DatabaseName { get; }
 
    
    public LicenceLimitReachedException(string message, string databaseName)
        : base(message)
    {
        DatabaseName = databaseName;
    }
    
}
