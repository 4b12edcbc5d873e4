namespace Ralsafen.WebApi
{
    /// <summary>
    /// Specify the interface for configuring web request middleware and services.
    /// </summary>
    public interface IWebApiBuilder
    {
        /// <summary>
        /// Allows modules to configure dependency injection services via an IServiceCollection and/or configure
        /// application request pipeline via IApplicationBuilder.
        /// The builder parameter is passed as type object so the underlying web host builder can be replaced
        /// without affecting the modules that use it.
        /// </summary>
        /// <param name="appBuilder">The IApplicationBuilder instance.</param>
        void Build(object appBuilder);
    }
}
