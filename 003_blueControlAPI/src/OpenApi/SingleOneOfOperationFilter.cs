/*
 * Simplifies oneOf constructs in an operation's parameters, request body and responses. A oneOf is
 * replaced by its only member. If every member is a distinct reference and a referenced schema, or
 * a schema it references in allOf, has a discriminator mapping covering that set, the oneOf is
 * replaced by a reference to that schema. Parameter schemas without properties get their own oneOf
 * replaced, and array parameters also get their items simplified. Body and response media schemas
 * only get their Items simplified. SingleOneOfSchemaFilter reuses the internal static helpers.
 */
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace blueControlAPI.OpenApi
{
    /// <summary>Removes <c>OneOf</c> wrappers when it contains only one component.</summary>
    /// <example>
    /// <code>{"oneOf":[stringSchema]}</code>
    /// becomes
    /// <code>stringSchema</code>
    /// </example>
    public class SingleOneOfOperationFilter : IOperationFilter
    {
        /// <inheritdoc />
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            // 1) Parameters (path, resource, query, header)
            if (operation.Parameters is not null)
            {
                // Declared outside the loop because it is assigned inside the pattern condition
                // below.
                IList<IOpenApiSchema>? parameterDiscriminators = null;
                foreach (var p in operation.Parameters)
                {
                    if (p is OpenApiParameter openApiParameter)
                    {
                        var schema = openApiParameter.Schema;
                        if (schema is OpenApiSchema conditionSchema
                            && conditionSchema.Properties is null or { Count: 0 }
                            && (parameterDiscriminators = conditionSchema.OneOf) is { Count: > 0 }
                            && TryGetOneOfReplacement(parameterDiscriminators, context.SchemaRepository, out var singleDiscriminator))
                        {
                            // Assigned back to the local as well, so the array check below works
                            // on the replacement.
                            schema = openApiParameter.Schema = singleDiscriminator;
                        }
                        if (schema is OpenApiSchema { Items: not null } array)
                        {
                            TryReplaceItemsOneOf(array, context.SchemaRepository);
                        }
                    }
                }
            }

            // 2) Body
            if (operation.RequestBody is { } body)
            {
                // A null Content is treated as an empty sequence.
                foreach (var media in (body.Content?.Values) ?? [])
                {
                    if (media.Schema is OpenApiSchema schema)
                    {
                        // Only Items is examined here; a top-level oneOf on a body or response
                        // schema stays as it is.
                        TryReplaceItemsOneOf(schema, context.SchemaRepository);
                    }
                }
            }

            // 3) Responses
            if (operation.Responses is { } responses)
            {
                foreach (var resp in responses.Values)
                {
                    foreach (var media in resp.Content?.Values ?? [])
                    {
                        if (media.Schema is OpenApiSchema schema)
                        {
                            TryReplaceItemsOneOf(schema, context.SchemaRepository);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless Items has a non-empty oneOf; on success Items is replaced in place.
        /// </summary>
        internal static void TryReplaceItemsOneOf(OpenApiSchema openApiSchema, SchemaRepository schemaRepository)
        {
            if (openApiSchema is not null)
            {
                if (openApiSchema.Items is { } items)
                {
                    if (items.OneOf is { } oneOf && oneOf.Count > 0)
                    {
                        if (TryGetOneOfReplacement(oneOf, schemaRepository, out var single))
                        {
                            openApiSchema.Items = single;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A single member is returned as is. Otherwise every member must be a reference with an
        /// Id, and the Ids must be distinct, because a duplicate shrinks the set below the member
        /// count. Each referenced schema found in the repository is then tested for a covering
        /// discriminator, first on itself and then on the schemas it references in allOf.
        /// </summary>
        internal static bool TryGetOneOfReplacement(
            IList<IOpenApiSchema> oneOfItems,
            SchemaRepository schemaRepository,
            [MaybeNullWhen(false)] out IOpenApiSchema replacement)
        {
            if (oneOfItems.Count == 1)
            {
                replacement = oneOfItems[0];
                return true;
            }

            // collect reference IDs
            var referenceIds = new HashSet<string>(oneOfItems.Count);
            foreach (var oneOfItem in oneOfItems)
            {
                if (oneOfItem is OpenApiSchemaReference referenceSchema && referenceSchema.Reference?.Id is { } referenceId)
                {
                    referenceIds.Add(referenceId);
                }
            }

            if (referenceIds.Count == oneOfItems.Count)
            {
                // Remembers the allOf bases already tested, so a base shared by several members is
                // checked only once.
                var checkedReferenceIds = new HashSet<string>();
                foreach (string referenceId in referenceIds)
                {
                    // Ids not present in the repository are skipped.
                    if (schemaRepository.Schemas.TryGetValue(referenceId, out var referenceSchema))
                    {
                        if (TryGetDiscriminatorReplacement(referenceIds, referenceSchema, referenceId, out replacement))
                        {
                            return true;
                        }
                        else if (referenceSchema?.AllOf is { } allOf)
                        {
                            foreach (var allOfItem in allOf)
                            {
                                // Example: for oneOf [Cat, Dog], where Cat has no discriminator
                                // but has allOf [Animal], and Animal maps cat to Cat and dog to
                                // Dog, the mapping count 2 equals the set count 2, so a reference
                                // to Animal is returned.
                                if (allOfItem is OpenApiSchemaReference allOfSchemaReference && allOfSchemaReference.Reference?.Id is { } allOfReferenceId
                                    && checkedReferenceIds.Add(allOfReferenceId)
                                    && schemaRepository.Schemas.TryGetValue(allOfReferenceId, out var allOfSchema)
                                    && TryGetDiscriminatorReplacement(referenceIds, allOfSchema, allOfReferenceId, out replacement))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            // No single member and no covering discriminator were found, so the oneOf stays.
            replacement = null;
            return false;
        }

        /// <summary>
        /// Succeeds when the schema's discriminator mapping has one entry per referenced Id and
        /// every target is in the set. It also succeeds with one entry fewer than the set, provided
        /// no entry targets the schema itself. The result is a new reference to referenceId.
        /// </summary>
        internal static bool TryGetDiscriminatorReplacement(HashSet<string> referenceIds, IOpenApiSchema? schema, string referenceId, [MaybeNullWhen(false)] out IOpenApiSchema replacement)
        {
            if (schema is not null)
            {
                if (schema.Discriminator is not null)
                {
                    if (schema.Discriminator.Mapping is { } mapping)
                    {
                        // Example: for oneOf [Animal, Cat, Dog], where Animal maps only to Cat and
                        // Dog, the count 2 equals 3 minus 1 and no entry targets Animal, so this
                        // check passes.
                        if (mapping.Count == referenceIds.Count || (mapping.Count == referenceIds.Count - 1 && !mapping.Values.Any(m => m.Reference.Id == referenceId)))
                        {
                            if (mapping.Values.All(m => m.Reference.Id is not null && referenceIds.Contains(m.Reference.Id)))
                            {
                                replacement = new OpenApiSchemaReference(referenceId);
                                return true;
                            }
                        }
                    }
                }
            }

            replacement = null;
            return false;
        }
    }
}
