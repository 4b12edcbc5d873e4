namespace Ralsafen.Common.Debug
{
    /// <summary>
    /// The levels are in order of rising detail, so they can be compared with &lt; and &gt;.
    /// </summary>
    public enum DebugLevel
    {
        /// <summary>
        /// Value 0, the default of a new field, means debug drawing is off.
        /// </summary>
        None,
        /// <summary>
        /// Default debug level, renders information that can help understand what ralsafen is doing when debugging conveyor behavior
        /// 
        /// Debug level 1 is standard and not too much information will be rendered
        /// So it is best to use level 2 when need a lot of visual information when debugging
        /// </summary>
        Debug,
        /// <summary>
        /// This level should only be used for investigating conveyor behavior. Many objects will be rendered
        /// and it can be difficult to get a clear picture of what is going on
        /// </summary>
        Detailed
    }
}
