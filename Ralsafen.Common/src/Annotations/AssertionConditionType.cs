namespace Ralsafen.Common.Annotations
{
    /// <summary>
    /// An assertion condition type. Annotates member which must conform the condition.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>
        /// Values are written in upper case to match the names the annotation attributes expect.
        /// </summary>
        IS_TRUE = 0,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
}
