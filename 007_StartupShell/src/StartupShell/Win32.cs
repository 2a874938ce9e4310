namespace StartupShell
{
    /// <summary>
    /// Windows CE definitions the shell reads.
    /// </summary>
    public static class Win32
    {
        /// <summary>Virtual key codes.</summary>
        public enum VK
        {
            PRIOR = 0x21,
            NEXT = 0x22,
            UP = 0x26,
            DOWN = 0x28,
        }
    }
}
