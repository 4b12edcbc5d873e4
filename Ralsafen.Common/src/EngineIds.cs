/*
 * Pairs each engine kind with a display name and a short code as string constants, which C# copies
 * into calling assemblies at build time.
 */
namespace Ralsafen.Common
{
    /// <summary>
    /// Defines the constant used to identify engines.
    /// </summary>
    public static class EngineIds
    {
        public const string NoneEngineName = "None";
        public const string NoneEngineShortName = "NA";

        /// <summary>
        /// Viewer has no matching EngineTypes flag.
        /// </summary>
        public const string ViewerEngineName = "Viewer";
        public const string ViewerEngineShortName = "VIEW";

        public const string PhysicsEngineName = "Physics";
        public const string PhysicsEngineShortName = "PHY";

        /// <summary>
        /// The name is Events, which matches the EngineTypes member.
        /// </summary>
        public const string DiscreteEngineName = "Events";
        public const string DiscreteEngineShortName = "DES";

        public const string EngineeringEngineName = "Engineering";
        public const string EngineeringEngineShortName = "ENG";
    }
}
