/*
 * For authenticated requests only, resolves the request-scoped IApiEnvironment and makes its
 * DbContext the ambient Current context of ApiDbContextInterceptor before the rest of the pipeline
 * runs.
 */
using blueControlAPI.Datamodell.Conventions;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.Conventions;

internal sealed class ApiDbContextInterceptorMiddleware : IMiddleware
{
    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
        if (context.User?.Identity?.IsAuthenticated == true)
        {
            blueControlAPI.Interface.General.IApiEnvironment apiEnvironment = context.RequestServices.GetRequiredService<blueControlAPI.Interface.General.IApiEnvironment>();
            // This is set before next is awaited so that the async flow of every later middleware
            // and handler sees it.
            ApiDbContextInterceptor.Current = apiEnvironment.DbContext;
        }

        await next(context);
    }
}
