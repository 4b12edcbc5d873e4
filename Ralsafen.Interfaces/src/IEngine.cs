namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines a physics engine module
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Returns the name of the engine
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Returns the short name of the engine, usually acronym form of the name
        /// <br>E.g. "Physics Engine" returns "PE"</br>
        /// </summary>
        string ShortName { get; }
        
        /// <summary>
        /// Runs the engine; with no return value, a failure can only surface as an exception.
        /// </summary>
        void Run();
    }
}
