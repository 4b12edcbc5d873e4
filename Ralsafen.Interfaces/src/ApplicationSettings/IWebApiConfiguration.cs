/*
 * Groups the web API settings: a URL, a controller assembly blacklist, and nested configuration
 * objects for web UI, Swagger, authentication, graphics server and CORS.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    public interface IWebApiConfiguration : IConfigurationRepository
    {
        string Url { get; set; }

        List<string> ControllerAssembliesBlackList { get; set; }

        WebUiConfiguration WebUi { get; set; }

        SwaggerConfiguration Swagger { get; set; }

        AuthenticationConfiguration Authentication { get; set; }

        GraphicsServerConfiguration GraphicsServer { get; set; }

        CorsConfiguration CorsConfiguration { get; set; }
    }
}
