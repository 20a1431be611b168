using Microsoft.AspNetCore.Http;

namespace blueControlAPI.SignalR
{
	public static class SignalRRoutes
	{
		/// <summary>
		/// The route prefix of all SignalR Hubs.
		/// </summary>
		/// <remarks>
		/// Ending with a slash.
		/// </remarks>
		public const string Prefix = "hub/";

		/// <summary>
		/// The generic route of the main SignalR hub.
		/// </summary>
		public const string Main = "hub/main";

		/// <summary>
		/// Determines whether the path indicates a SignalR Route.
		/// </summary>
		/// <param name="path">The path of the current request.</param>
		public static bool IsSignalRRoute(PathString path)
		{
			// StartsWithSegments matches whole segments only: "/hub" and "/hub/main" match, but
			// "/hubs" does not.
			return path.StartsWithSegments(RoutePrefixForRouteCheck);
		}

		/// <summary>The route prefix for SignalR check.</summary>
		/// <remarks>Route prefix with an leading and <b>without</b> trailing slash.</remarks>
		private static readonly string RoutePrefixForRouteCheck = "/" + Prefix.TrimEnd('/');
	}
}
