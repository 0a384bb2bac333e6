namespace MiriLor.Provisioning.Contracts;

/// <summary>An <see cref="IProvisioningAuthorizer"/> decision: admit, or deny with a code and a reason.</summary>
public sealed record AuthorizationResult
{
    /// <summary>Gets whether the caller is admitted.</summary>
    public bool Permitted { get; init; }

    /// <summary>Gets why the caller was denied; <see langword="null"/> when permitted.</summary>
    public string? Reason { get; init; }

    /// <summary>Gets the fault a denial is reported as; <see langword="null"/> when permitted.</summary>
    public ProvisioningFaultCode? FaultCode { get; init; }

    /// <summary>Admits the caller.</summary>
    public static AuthorizationResult Allow() => new() { Permitted = true };

    /// <summary>Denies the caller.</summary>
    public static AuthorizationResult Deny(ProvisioningFaultCode code, string reason)
        => new() { Permitted = false, FaultCode = code, Reason = reason };
}
