using System;

namespace Ralsafen.Common
{
    /// <summary>
    /// Defines the constants used to identify engine types.
    /// </summary>
    [Flags]
    public enum EngineTypes
    {
        /// <summary>
        /// No engine enabled.
        /// </summary>
        None = 0,

        /// <summary>
        /// Physics engine.
        /// </summary>
        Physics = 1,

        /// <summary>
        /// Discreet event engine.
        /// </summary>
        Events = 2,

        /// <summary>
        /// The Engineering engine
        /// </summary>
        Engineering = 4
    }
}
