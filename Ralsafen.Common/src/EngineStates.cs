namespace Ralsafen.Common
{
    /// <summary>
    /// State of the running engine; the engine sets Timing when it starts.
    /// </summary>
    public static class EngineStates
    {
        public static IEngineScaleImpl Timing { get; set; }
    }
}
