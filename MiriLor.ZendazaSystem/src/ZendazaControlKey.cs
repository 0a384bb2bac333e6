namespace
 MiriLor.ZendazaSystem.Control
{
    /// <summary>
    /// Values are fixed numeric control keys, so existing members must keep their numbers when new
    /// ones are added.
    /// </summary>
    public enum ZendazaControlKey : int
    {
        /// <summary>
        /// controlKey: 9010
        /// expirationDate of the License.
        /// </summary>
        LicenseExpirationDate = 9010,
        /// <summary>
        /// Control key 9040.
        /// </summary>
        LicenseCount = 9040
    }
}
