namespace DradaRex.WebUI.Contracts;

/// <summary>
/// Licensing controls: the maximum number of active licenses and an optional
/// system-wide expiration date.
/// </summary>
public sealed record ContractControlsSettings
{
    /// <summary>
    /// No range check is made here; zero or negative values are stored as given.
    /// </summary>
    public int LicenseLimit { get; set; }

    /// <summary>
    /// Optional system-wide expiration date; <c>null</c> means the install never expires.
    /// </summary>
    public DateTime? ExpirationDate { get; set; }
}
