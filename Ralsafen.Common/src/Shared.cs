using Ralsafen.Interfaces;


namespace Ralsafen.Common
{
    public static class Shared
    {
        /// <summary>
        /// Cached after the first resolve, so replacing the service in the container later has no
        /// effect here.
        /// </summary>
        private static IServiceManager _services;
        
        /// <summary>
        /// Collection of shared services for plugins and models.
        /// </summary>
        public static IServiceManager Services => _services ??= SharedFunctions.Resolve<IServiceManager>();

        /// <summary>
        /// Define logger to be used in Ralsafen
        /// </summary>
        public static ILoggingService LoggingService { get; set; }
    }
}
