/*
 * Binds the [SessionReaper] settings: three switches, each paired with a duration. Every switch
 * defaults to off, and HardSessionCap_Hours has no default, so it reads 0.
 */
using System.ComponentModel;

namespace MiriLor.ZendazaSystem.Configuration
{
    /// <summary>
    /// The [SessionReaper] section of appsettings.ini: when web sessions are ended.
    /// </summary>
    public class SessionReaperOptions
    {
        [Description("End every session once it has lasted HardSessionCap_Hours.")]
        public bool HardSessionCap_Enabled { get; set; }

        public int HardSessionCap_Hours { get; set; }

        [Description("End a session after InactivityTimeout_Minutes without user activity.")]
        public bool InactivityTimeout_Enabled { get; set; }

        public int InactivityTimeout_Minutes { get; set; } = 30;

        [Description("End a session whose browser stops sending its heartbeat every HeartBeat_Interval_Minutes, after HeartBeat_GracePeriod_Seconds more.")]
        public bool HeartBeat_Enabled { get; set; }

        public int HeartBeat_Interval_Minutes { get; set; } = 5;

        /// <summary>
        /// The grace period is in seconds, unlike the interval. With the defaults, the described
        /// rule allows 5 minutes plus 30 seconds after a heartbeat.
        /// </summary>
        public int HeartBeat_GracePeriod_Seconds { get; set; } = 30;
    }
}
