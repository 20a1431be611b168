/*
 * Registers the web serial services. The token handler is scoped, so there is one per request
 * scope. The connection manager and the stream task service are singletons, so every scope shares
 * the same instance.
 */
using blueControlAPI.WebSerial.Authentication;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WebSerial.StreamTask;

using Microsoft.Extensions.DependencyInjection;

namespace blueControlAPI.WebSerial
{
    public static class WebSerialServiceExtensions
    {
        public static IServiceCollection AddWebSerialServices(this IServiceCollection services)
        {
            _ = services.AddScoped<IWebSerialAuthenticationTokenHandler, WebSerialAuthenticationTokenHandler>();
            _ = services.AddSingleton<IWebSerialConnectionManager, WebSerialConnectionManager>();
            _ = services.AddSingleton<IWhCommWebSerialStreamTasksService, WhCommWebSerialStreamTasksService>();

            // Returning the collection lets callers chain further registrations.
            return services;
        }
    }
}
