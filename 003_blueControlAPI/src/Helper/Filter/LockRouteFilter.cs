using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Helper.Filter
{
    /// Filter to block the route if the similar route is called in short time.
    public class LockRouteFilter : IAsyncActionFilter
    {
        private LockRouteHandler _lockRouteHandler;
        private static readonly object _lockSync = new object();

        public LockRouteFilter(LockRouteHandler handler)
        {
            this._lockRouteHandler = handler;
        }

        /// Executes the router, blocks it if is blocked, otherwise it starts the blocking.
        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            // Routes without LockRouteAttribute run normally; the lock is keyed by the action
            // descriptor id, so it applies per action for all callers.
            var lockAttribute = context.ActionDescriptor.FilterDescriptors.Select(x => x.Filter).OfType<LockRouteAttribute>().FirstOrDefault();
            if (null == lockAttribute)
            {
                await next();
                return;
            }

            var id = context.ActionDescriptor.Id;
            int remainingTime;
            lock (_lockSync)
            {
                remainingTime = _lockRouteHandler.GetRemainingLockMsecs(id);
                if (remainingTime <= 0)
                {
                    _lockRouteHandler.LockRoute(id, lockAttribute.Seconds);
                }
            }
            // While the lock is active the action never runs. The 423 response is only sent after
            // the remaining lock time has passed or the client has disconnected.
            if (remainingTime > 0)
            {
                try
                {
                    context.Result = new StatusCodeResult((int)HttpStatusCode.Locked); //423
                    await Task.Delay(remainingTime, context.HttpContext.RequestAborted);
                } catch(TaskCanceledException)
                {
                    // silently ignore; this happens, when the client disconnects and waiting has been cancelled successfully.
                }
            }
            else
            {
                // The lock is set before the action runs, so a second request arriving during
                // execution is already blocked.
                await next();
            }
        }
    }

    /// The attribute to put on a controller function to block it.
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LockRouteAttribute : Attribute, IFilterMetadata, Microsoft.AspNetCore.Mvc.ApiExplorer.IApiResponseMetadataProvider
    {
        public LockRouteAttribute(int seconds)
        {
            this.Seconds = seconds;
        }

        /// <summary>
        /// Reports a 423 response with no body for API description.
        /// </summary>
        public Type Type => typeof(void);
        public int StatusCode => (int)HttpStatusCode.Locked;
        public void SetContentTypes(Microsoft.AspNetCore.Mvc.Formatters.MediaTypeCollection contentTypes)
        {
        }

        public int Seconds { get; }
    }

}
