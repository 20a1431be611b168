/*
 * Adds vendor extensions to the OpenAPI schemas of enum types so that generated clients get member
 * names, descriptions and a flags marker instead of bare numbers. Apply runs for each schema
 * Swashbuckle builds. It unwraps nullable enums, walks the enum's values and names side by side,
 * and looks up each member's summary in the XML documentation held by the navigator. The two
 * GetXmlDocSummary overloads first turn a member into its documentation ID and then resolve a
 * summary, following inheritdoc references where needed.
 */
using System.Reflection;
using System.Text.Json.Nodes;
using System.Xml.XPath;

using Microsoft.OpenApi;

using Swashbuckle.AspNetCore.SwaggerGen;

namespace blueControlAPI.OpenApi
{
    /// <summary>
    /// See https://github.com/domaindrivendev/Swashbuckle.AspNetCore/issues/2321
    /// </summary>
    public class EnumSchemaFilter : ISchemaFilter
    {
        /// <summary>
        /// Navigator over the whole XML documentation file, created once in the constructor and
        /// reused for every schema, so the document is queried rather than parsed again.
        /// </summary>
        private readonly XPathNavigator _xmlNavigator;

        /// <summary>
        /// Create an instance of the <see cref="EnumSchemaFilter"/> class.
        /// </summary>
        /// <param name="xmlDoc">The <see cref="XPathDocument"/> to load data from.</param>
        public EnumSchemaFilter(XPathDocument xmlDoc)
        {
            _xmlNavigator = xmlDoc.CreateNavigator();
        }

        /// <inheritdoc />
        public void Apply(IOpenApiSchema schema, SchemaFilterContext context)
        {
            Type type = context.Type;

            // A property of type E? arrives as Nullable<E>, and the underlying E is used so it
            // gets the same extensions; any other non-enum type leaves the schema untouched.
            if (!type.IsEnum)
            {
                Type? underlyingType = Nullable.GetUnderlyingType(type);
                if (underlyingType is not null && underlyingType.IsEnum)
                {
                    type = underlyingType;
                }
                else
                {
                    return;
                }
            }

            // Only a concrete OpenApiSchema gets a settable Extensions dictionary; other
            // IOpenApiSchema implementations are left as they are.
            if (schema is not OpenApiSchema openApiSchema)
            {
                return;
            }

            HashSet<object> processedValues = [];

            JsonArray varNames = new();
            JsonArray descriptions = new();

            // Values and names come back in the same order, so zipping pairs each name with its
            // own numeric value.
            IEnumerable<(object EnumValue, string EnumName)> zip = Enum.GetValuesAsUnderlyingType(type).Cast<object>().Zip(Enum.GetNames(type));

            foreach ((object enumValue, string enumName) in zip)
            {
                // Can't check for duplicates in Schema.Enum before, because enum values from schema seem to be converted to string (=> comparison fails).
                if (processedValues.Add(enumValue))
                {
                    // Aliases that share a value keep only the first name: for A = 1, B = 1 the
                    // lists get "A" but not "B", so both arrays hold one entry per distinct value.
                    varNames.Add(JsonValue.Create(enumName));

                    MemberInfo[] memberInfo = type.GetMember(enumName);
                    string? xmlDocSummary = GetXmlDocSummary(memberInfo);
                    // A member without a summary falls back to its name, which keeps descriptions
                    // aligned index by index with varNames.
                    descriptions.Add(JsonValue.Create(xmlDocSummary ?? enumName));
                }
            }

            // Extensions can be null on a fresh schema, and it must exist before the four Add
            // calls below.
            openApiSchema.Extensions ??= new Dictionary<string, IOpenApiExtension>();

            schema.Extensions.Add("x-enum-descriptions", new JsonNodeExtension(descriptions));
            schema.Extensions.Add("x-enum-varnames", new JsonNodeExtension(varNames));
            schema.Extensions.Add("x-enumNames", new JsonNodeExtension(varNames));
            // x-enumFlags is true only when the enum type carries [Flags].
            schema.Extensions.Add("x-enumFlags", new JsonNodeExtension(type.GetCustomAttribute<FlagsAttribute>() != null));
        }

        /// <summary>
        /// Only the first member found is used; GetMember returns an empty array when no member has
        /// that name, and the result is then null.
        /// </summary>
        private string? GetXmlDocSummary(MemberInfo[] memberInfos)
        {
            if (memberInfos.Length > 0)
            {
                // Builds the XML documentation ID of the field, which is the key the compiler used
                // for its comments.
                string xmlFile = XmlCommentsNodeNameHelper.GetMemberNameForFieldOrProperty(memberInfos[0]);
                if (xmlFile != null)
                {
                    return GetXmlDocSummary(xmlFile);
                }
            }
            return null;
        }

        private string? GetXmlDocSummary(string memberName)
        {
            // A direct summary wins. Humanize strips the XML formatting and joins lines with \r\n,
            // the same end of line set in the SwaggerGen options.
            XPathNavigator? summaryNode = _xmlNavigator.SelectSingleNode($"/doc/members/member[@name='{memberName}']/summary");
            if (summaryNode is not null)
            {
                return XmlCommentsTextHelper.Humanize(summaryNode.InnerXml, "\r\n");
            }

            // Without a summary, an inheritdoc carrying a cref is followed by recursing on the
            // referenced ID, so the text comes from that member instead.
            XPathNavigator? inheritDocNode = _xmlNavigator.SelectSingleNode($"/doc/members/member[@name='{memberName}']/inheritdoc[@cref]");
            if (inheritDocNode is not null)
            {
                return GetXmlDocSummary(inheritDocNode.GetAttribute("cref", ""));
            }

            return null;
        }
    }
}
