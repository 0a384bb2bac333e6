/*
 * Holds the fixed path of the INI settings file that SystemConfigService rewrites.
 */
namespace MiriLor.ZendazaSystem
{
    public static class ZendazaSystemConstants
    {
        public static readonly string INI_CONFIG_PATH =
            "/usr/local/etc/mirilor/appsettings.ini";
    }
}
