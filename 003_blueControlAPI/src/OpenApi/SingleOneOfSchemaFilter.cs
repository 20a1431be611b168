/*
 * A schema filter that applies the same oneOf simplification to each direct property of a concrete
 * schema. A property schema with no properties of its own and a non-empty oneOf is replaced in the
 * property map by the shared helper's result. Then, if the property, replaced or not, is an array,
 * its Items oneOf is simplified.
 */
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;
using System.Collections.Generic;

namespace blueControlAPI.OpenApi
{
    /// <summary>Removes <c>OneOf</c> wrappers when it contains only one component.</summary>
    /// <example>
    /// <code>{"DatabaseReadCompleteNotification":{"oneOf":[stringSchema]}}</code>
    /// becomes
    /// <code>{"DatabaseReadCompleteNotification":stringSchema}</code>
    /// </example>
    public class SingleOneOfSchemaFilter : ISchemaFilter
    {
        /// <inheritdoc />
        public void Apply(IOpenApiSchema schema, SchemaFilterContext context)
        {
            // Declared here because the pattern condition inside the loop assigns it.
            IList<IOpenApiSchema>? discriminators;
            // Schema references and other non-concrete schemas have no property map to rewrite, so
            // they are skipped.
            if (schema is not OpenApiSchema conditionSchema)
            {
                return;
            }

            if (conditionSchema.Properties is { } properties)
            {
                foreach (var p in properties)
                {
                    if (p.Value is { } v)
                    {
                        var schemaToCheck = v;
                        if (schemaToCheck is OpenApiSchema { Properties: null or { Count: 0 } } && (discriminators = schemaToCheck.OneOf) is { Count: > 0 }
                            && SingleOneOfOperationFilter.TryGetOneOfReplacement(discriminators, context.SchemaRepository, out var singleDiscriminator))
                        {
                            // The local is updated too, so the array check below sees the
                            // replacement schema and not the old oneOf wrapper.
                            schemaToCheck = properties[p.Key] = singleDiscriminator;
                        }
                        // Runs for unchanged properties as well, so an array property gets its
                        // items simplified even when it had no oneOf of its own.
                        if (schemaToCheck is OpenApiSchema { Items: not null } array)
                        {
                            SingleOneOfOperationFilter.TryReplaceItemsOneOf(array, context.SchemaRepository);
                        }
                    }
                }
            }
        }
    }
}
