/*
 * Init-only record holding a defaulted socket path and timeout.
 */
namespace MiriLor.Provisioning.Client;

public sealed record ProvisioningClientOptions
{
    public string SocketPath { get; init; } = "/run/zendaza-provisiond.sock";

    /// <summary>
    /// Not range-checked; zero or negative values are accepted.
    /// </summary>
    public int TimeoutSeconds { get; init; } = 30;
}
