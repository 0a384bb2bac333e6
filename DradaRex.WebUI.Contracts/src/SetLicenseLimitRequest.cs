/*
 * A request body that carries one licence limit as an integer.
 */
namespace DradaRex.WebUI.Contracts;

public sealed record SetLicenseLimitRequest
{
    public int Limit { get; init; }
}
