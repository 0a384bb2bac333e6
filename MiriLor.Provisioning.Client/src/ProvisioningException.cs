using MiriLor.Provisioning.Contracts;

namespace MiriLor.Provisioning.Client;

/// <summary>
/// The daemon refused a request; <see cref="Fault"/> is the fault it answered with.
/// </summary>
public sealed class ProvisioningException(ProvisioningFault fault) : Exception(fault.Message)
{
    public ProvisioningFault Fault { get; } = fault;
}
