namespace DradaRex.WebUI.Contracts;

/// <summary>
/// The [SessionReaper] section of the INI file as the editor binds it.
/// </summary>
public sealed record SessionReaperSettings
{
    public bool HardSessionCapEnabled { get; set; }

    public int HardSessionCapHours { get; set; }

    public bool InactivityTimeoutEnabled { get; set; }

    public int InactivityTimeoutMinutes { get; set; }

    public bool HeartBeatEnabled { get; set; }

    public int HeartBeatIntervalMinutes { get; set; }

    public int HeartBeatGracePeriodSeconds { get; set; }
}
