using System;

namespace Ralsafen.Common.Annotations
{
    /// <summary>
    /// Specify what is considered to be used implicitly when marked with <see cref="ImplicitUseTargetFlags"/> or <see cref="ImplicitUseKindFlags"/>.
    /// Prevent unused errors for properties with private getter or methods with private set / add / remove (e.g. 
    /// methods / properties used during serialization (autoserlializer does not know about usage)
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Combines Access, Assign and InstantiatedWithFixedConstructorSignature, giving 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specifies elements to which usage of the annotated element is assigned implicitly
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Equals Itself, giving 1; WithMembers gives 3 and marks the element and its members.
        /// </summary>
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithInheritors = 4,
        WithMembers = Itself | Members
    }
}
