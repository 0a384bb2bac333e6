namespace MiriLor.ZendazaSystem.Security
{
    /// <summary>
    /// Verifies submitted passwords against stored bcrypt hashes. An empty hold
    /// value is the sentinel "account locked" state — Verify always returns false
    /// for it, so callers don't need a special case.
    /// </summary>
    public static class PasswordCredential
    {
        /// <summary>
        /// True when the hold carries the locked sentinel (empty or whitespace).
        /// </summary>
        public static bool IsLocked(string storedHash)
            => string.IsNullOrWhiteSpace(storedHash);

        /// <summary>
        /// Checks a submitted password against a stored bcrypt hash. Never throws
        /// on malformed input — a corrupted or legacy hash simply fails to verify.
        /// </summary>
        public static bool Verify(string storedHash, string submitted)
        {
            // A null, empty or whitespace hash is checked before bcrypt so the locked state never
            // reaches the parser.
            if (IsLocked(storedHash))
                return false;

            try
            {
                // A null password is verified as empty text rather than throwing. The hash type
                // must match the one used when the hash was created, or valid passwords fail.
                return BCrypt.Net.BCrypt.Verify(submitted ?? string.Empty,
                    storedHash,
                    enhancedEntropy: false,
                    hashType: BCrypt.Net.HashType.SHA384);
            }
            catch (BCrypt.Net.SaltParseException)
            {
                // Malformed salt (legacy or corrupted row) - never log in.
                return false;
            }
            catch (System.ArgumentException)
            {
                // Malformed hash structure - never log in.
                return false;
            }
        }
    }
}
