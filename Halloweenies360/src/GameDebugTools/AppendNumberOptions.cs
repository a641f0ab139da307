using System;
using Microsoft.Xna.Framework;

namespace Halloweenies360.GameDebugTools
{
    /// <summary>
    /// Options for appending a number to a string
    /// </summary>
    [Flags]
    public enum AppendNumberOptions
    {
        /// <summary>No options</summary>
        None = 0x00,
        /// <summary>Show positive sign</summary>
        PositiveSign = 0x01,
        /// <summary>Show as a group of 3 (eg 1,000 or 1,000,000)</summary>
        NumberGroup = 0x02
    }
}
