using System;

namespace StringTable
{
    /// <summary>
    /// Placeholder for the obfuscator's string table: the table is not part of the source, so every
    /// call throws.
    /// </summary>
    public static class StringTable
    {
        public static string Get(int id)
        {
            throw new NotSupportedException("The string table is not part of the source.");
        }

        public static string GetString(int id)
        {
            return Get(id);
        }

        public static string uMNeEhpHw9(int id)
        {
            return Get(id);
        }
    }
}
