namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a motor translation controller
    /// </summary>
    public interface IElectricMotorTranslation : IElectricMotor
    {
        /// <summary>
        /// Returns a collection of BOM assemblies that is associated with this translation object
        /// </summary>
        Ralsafen.Interfaces.Collections.IMotorTranslationAssemblyCollection Assemblies { get; }

        /// <summary>
        /// Returns a collection of coordinate systems that is defined in this translation object
        /// </summary>
        Ralsafen.Interfaces.Collections.IMotorTranslationCoordinateSystemCollection CoordinateSystems { get; }

        /// <summary>
        /// Returns a collection of parts that is defined in this translation object
        /// </summary>
        Ralsafen.Interfaces.Collections.IMotorTranslationPartCollection Parts { get; } 
    }
}
