/*
 * Reorders an operation's responses by ordinal comparison of their keys, for example "200", "401",
 * "default". Zero or one entry is left as is. The entries are copied into a list before the map is
 * cleared and refilled in the sorted order.
 */
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Linq;

namespace blueControlAPI.OpenApi.OperationFilter
{
	public class SortResponsesOperationFilter : IOperationFilter
	{
		public void Apply(OpenApiOperation operation, OperationFilterContext context)
		{
			if (operation.Responses is not { Count: > 1 })
				return;

			var entries = operation.Responses.ToList();

			entries.Sort((x, y) =>
				StringComparer.Ordinal.Compare(x.Key, y.Key)
			);

			operation.Responses.Clear();

			foreach (var (key, value) in entries)
			{
				operation.Responses.Add(key, value);
			}
		}
	}
}
