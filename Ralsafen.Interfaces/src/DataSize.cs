/*
 * Data sizes, most with a Description text that can be read through reflection; BOOL and STRING
 * have no Description.
 */
using System.ComponentModel;

namespace Ralsafen.Interfaces
{
    public enum DataSize
    {
        /// <summary>
        /// The values are implicit, from BOOL = 0 through LREAL = 12, so inserting a member shifts
        /// the number of every member after it.
        /// </summary>
        BOOL,
        [Description("Signed 8 bits")]
        SINT,
        [Description("Unsigned 8 bits")]
        BYTE,
        [Description("Unsigned 16 bits")]
        WORD,
        [Description("Unsigned 32 bits")]
        DWORD,
        [Description("Signed 16 bits")]
        INT,
        [Description("Signed 32 bits")]
        DINT,
        STRING,
        [Description("Array of bytes")]
        ARRAY,
        [Description("Single-precision floating-point number (32 bits)")]
        REAL,
        [Description("Unsigned 64 bits")]
        LWORD,
        [Description("Signed 64 bits")]
        LINT,
        [Description("Double-precision floating-point number (64 bits)")]
        LREAL
    }
}
