using System;

namespace SGZKV68rrQ285ItSU2
{
    /// <summary>
    /// Placeholder for the obfuscator's string table behind the entity-set and property names of
    /// welvabexData.Designer.cs: the table is not part of the source, so every call throws.
    /// </summary>
    public static class PropertyNameTable
    {
        public static string xWrq2mEXnx(int id)
        {
            throw new NotSupportedException("The property name table is not part of the source.");
        }
    }
}
