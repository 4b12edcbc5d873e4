/*
 * Settings classes whose defaults come from property initializers: a new
 * AuthenticationConfiguration has Web API authorization off, insecure HTTP allowed, a 24-hour
 * token lifetime and the token path shown. The other classes start at false or zero until they are
 * assigned.
 */
namespace Ralsafen.Interfaces.ApplicationSettings
{
    public class AuthenticationConfiguration
    {
        public bool UseWebApiAuthorization { get; set; } = false;

        public bool AllowInsecureHttp { get; set; } = true;

        public string TokenPath { get; set; } = "/oauth/token";

        public int TokenExpirationInHours { get; set; } = 24;
    }

    public class SwaggerConfiguration
    {
        public bool Enabled { get; set; }
    }

    public class WebUiConfiguration
    {
        public bool Enabled { get; set; }
    }

    public class GraphicsServerConfiguration
    {
        public int UpdateInterval { get; set; }
    }

    public class CorsConfiguration
    {
        public bool AllowAll { get; set; }
    }
}
