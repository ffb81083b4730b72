namespace ValteTra.Core.Security.PGP
{
    public static class OpenPGgp
    {
        /// <summary>
        /// Wordsize of the key
        /// </summary>
        public enum Wordsize
        {
            W768 = 768,
            W1024 = 1024,
            W2048 = 2048,
            W4096 = 4096
        }

        /// <summary>
        /// encryption algorithms
        /// </summary>
        public enum Cryptmode
        {
            /// <summary>
            /// Values start at 1, so default(Cryptmode) is 0 and matches no member.
            /// </summary>
            ElgamalDsa = 1,
            Rsa = 2
        }
    }
}
