using System;

namespace Ralsafen.Common.Annotations
{
    /// <summary>
    /// Specifies if element collection can be changed or queried.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// Includes the ModifyExistingContent bit, so this flag also tests positive for
        /// ModifyExistingContent.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }
}
