namespace MiriLor.DatabaseORM.Objects.Contract
{
    /// <summary>
    /// Valid 'Allow' values for the BankCoyPc table. Whilst values are '0' and '1',
    /// they mean NO and YES.
    /// </summary>
    public static class BankCompanyPcAllowed
    {
        /// <summary>
        /// Both values are one-character strings so they fit the allow column of length 1.
        /// </summary>
        public const string Disabled = "0";
        public const string Enabled = "1";

        /// <summary>
        /// Readonly stops the array being replaced, but its elements can still be changed by
        /// callers.
        /// </summary>
        public static readonly string[] ValidTypes = new string[]
        {
            Disabled,
            Enabled,
        };
    }
}
