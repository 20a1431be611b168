/*
 * A Swashbuckle operation filter that marks secured controller actions in the generated OpenAPI
 * document. Actions that are not controller actions, carry AllowAnonymous, or have no Authorize
 * attribute on the action or its controller are left unchanged. The others get one security
 * requirement per recognised scheme, and a 401 response if they lack one.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace blueControlAPI.OpenApi.OperationFilter
{
	public class BearerTokenAuthOperationFilter : IOperationFilter
	{
		public void Apply(OpenApiOperation operation, OperationFilterContext context)
		{
			// Only controller actions are handled, because ControllerTypeInfo is needed to look up
			// a class-level Authorize attribute.
			if (context.ApiDescription.ActionDescriptor is not ControllerActionDescriptor controller)
				return;

			// Skip AllowAnonymous
			if (context.ApiDescription.CustomAttributes().Any(a => a is AllowAnonymousAttribute))
				return;

			// Prüfe Authorize am Action ODER Controller
			var authorize =
				context.ApiDescription.CustomAttributes().OfType<AuthorizeAttribute>().FirstOrDefault()
				?? controller.ControllerTypeInfo.GetCustomAttribute<AuthorizeAttribute>();

			// An attribute on the action is preferred; the controller attribute is only consulted
			// when the action has none.
			if (authorize == null)
				return; // kein Auth nötig → kein Security

			// Schemes aus Attribut lesen (falls gesetzt)
			var schemes = authorize.AuthenticationSchemes?.Split(',', StringSplitOptions.TrimEntries)
						  ?? ["Bearer", "Middleware"]; // Standard, falls nicht gesetzt

			// --- ✅ Security gemäß Schema hinzufügen ---
			if (schemes.Contains("Bearer"))
			{
				// Schemes come from AuthenticationSchemes split on commas with trimming; for
				// example "Bearer, Other" yields only the Bearer requirement. A null value yields
				// both. Security may be null on a fresh operation, hence the lazy creation.
				operation.Security ??= [];
				operation.Security.Add(new OpenApiSecurityRequirement()
				{
					[new ("bearerAuth", context.Document)] = new List<string>()
				});
			}

			if (schemes.Contains("Middleware"))
			{
				operation.Security ??= [];
				// A separate requirement object is added per scheme, so in OpenAPI the schemes are
				// listed as alternatives, not as a combination.
				operation.Security.Add(new OpenApiSecurityRequirement()
				{
					[new ("middlewareAuth", context.Document)] = new List<string>()
				});
			}

			// --- ✅ 401 Antwort hinzufügen, falls noch nicht vorhanden ---
			operation.Responses ??= [];

			// An existing 401 entry keeps its own description.
			if (!operation.Responses.ContainsKey(401.ToString()))
			{
				operation.Responses.Add(401.ToString(), new OpenApiResponse { Description = "Unauthorized" });
			}
		}
	}
}
