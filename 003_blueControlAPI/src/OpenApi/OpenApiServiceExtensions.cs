/*
 * Registers and serves two OpenAPI documents with Swashbuckle: a frontend document for api/ and
 * hub/ routes and a middleware document for middleware/ routes. AddOpenApi configures generation
 * during service registration. It splits routes between the documents, defines two security
 * schemes, shortens operation and schema ids, loads XML-comment descriptions and adds the custom
 * filters. UseOpenApi, called when the pipeline is built, exposes the JSON and Swagger UI. It uses
 * the DeveloperMode setting to block the frontend document outside developer mode and, in
 * developer mode, injects a script that stores login tokens in the UI.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi;
using Microsoft.Net.Http.Headers;

using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.OpenApi.OperationFilter;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Middleware.V1.Controllers;

namespace blueControlAPI.OpenApi
{
    public static class OpenApiServiceExtensions
    {
        /// <summary>
        /// Document names appear in the /swagger/{name}/swagger.json routes and in
        /// GenerateAdditionalSchemasDocumentFilter, while the titles are what UseOpenApi matches on
        /// at serialization time.
        /// </summary>
        public const string FrontendDoc = "blueControlApi";
        private const string FrontendDocTitle = "blueControl API";
        public const string MiddlewareV1Doc = "blueControlMiddlewareAPIv1";
        private const string MiddlewareV1DocTitle = "blueControl Middleware API V1";

        private const string AsyncPostfix = "Async";

        /// <summary>
        /// Keys of the two security schemes; the middleware document drops the bearer one in
        /// UseOpenApi, and the injected UI script preauthorizes using these same strings.
        /// </summary>
        internal const string BearerAuthSecurityDefinition = "bearerAuth";
        internal const string MiddlewareAuthSecurityDefinition = "middlewareAuth";

        public static IServiceCollection AddOpenApi(this IServiceCollection services)
        {
            _ = services.AddSwaggerGen(options =>
            {
                options.EnableAnnotations();
                options.SwaggerGeneratorOptions.XmlCommentEndOfLine = "\r\n";

                // Both documents report the same version, taken from the application's comparable
                // version.
                string document1Version = SoftwareVersions.ComparableVersion.ToString();
                options.SwaggerDoc(FrontendDoc, new OpenApiInfo { Title = FrontendDocTitle, Version = document1Version });
                options.SwaggerDoc(MiddlewareV1Doc, new OpenApiInfo { Title = MiddlewareV1DocTitle, Version = document1Version });

                // Routes are assigned by prefix, ignoring case, so Api/Benutzer goes to the
                // frontend document and middleware/x to the middleware one. A null RelativePath
                // compares as not true and is excluded, and any other document name includes
                // nothing.
                options.DocInclusionPredicate((docName, apiDesciption) =>
                    docName switch
                    {
                        FrontendDoc => apiDesciption.RelativePath?.StartsWith("api/", StringComparison.OrdinalIgnoreCase) == true
                                    || apiDesciption.RelativePath?.StartsWith("hub/", StringComparison.OrdinalIgnoreCase) == true,
                        MiddlewareV1Doc => apiDesciption.RelativePath?.StartsWith("middleware/", StringComparison.OrdinalIgnoreCase) == true,
                        _ => false,
                    });

                // Adds schemas for types that no endpoint references, in the frontend document
                // only.
                options.DocumentFilter<GenerateAdditionalSchemasDocumentFilter>();

                // HTTP bearer scheme: Swagger UI sends the entered token as "Bearer <token>" in
                // the Authorization header.
                options.AddSecurityDefinition(BearerAuthSecurityDefinition, new OpenApiSecurityScheme
                {
                    Name = HeaderNames.Authorization,
                    Type = SecuritySchemeType.Http,
                    Scheme = "Bearer",
                    BearerFormat = "JWT",
                    In = ParameterLocation.Header,
                    Description = "JWT Authorization header using the Bearer scheme.",
                });

                // ApiKey scheme on the Authorization header. The UI sends the entered value
                // verbatim, so it must already carry the "Middleware " prefix, which the login
                // interceptor adds.
                options.AddSecurityDefinition(MiddlewareAuthSecurityDefinition, new OpenApiSecurityScheme
                {
                    Name = HeaderNames.Authorization,
                    Type = SecuritySchemeType.ApiKey,
                    Scheme = "Middleware",
                    BearerFormat = "Middleware",
                    In = ParameterLocation.Header,
                    Description = "Middleware Authorization header using a middleware-account-token.",
                });

                options.CustomOperationIds(apiDesc =>
                {
#pragma warning disable IL2026 // Suppress ReflectionAnalysis for GetMethodInfo since OpenApi is an opt-in feature
                    // Actions whose MethodInfo cannot be resolved get null as their id.
                    if (apiDesc.TryGetMethodInfo(out MethodInfo methodInfo))
                    {
                        ReadOnlySpan<char> operationId = methodInfo.Name.AsSpan();
                        // The Async suffix is trimmed only when something is left after it:
                        // GetAllAsync becomes GetAll, while a method named just Async stays Async.
                        if (operationId.Length > AsyncPostfix.Length && operationId.EndsWith(AsyncPostfix, StringComparison.Ordinal))
                        {
                            operationId = operationId[..^AsyncPostfix.Length];
                        }

                        // Controller actions are prefixed with the controller name, for example
                        // Benutzer.GetAll. Other endpoints use their group name as prefix if one
                        // is set, and otherwise the bare method name.
                        return apiDesc.ActionDescriptor is Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor controllerActionDescriptor
                            ? $"{controllerActionDescriptor.ControllerName}.{operationId}"
                            : string.IsNullOrEmpty(apiDesc.GroupName)
                                ? operationId.ToString()
                                : $"{apiDesc.GroupName}.{operationId}";
                    }
                    return null;
#pragma warning restore IL2026
                });

                // Schema ids start from the full type name and are shortened below; two types
                // mapped to the same id would collide in the schema repository, so the
                // replacements keep the distinguishing markers.
                options.CustomSchemaIds(type =>
                {
                    var schemaName = type.FullName;
                    if (type.IsEnum)
                    {
                        // An enum E nested in a class C gets the id Enums.C.E, while an enum
                        // declared in GlobalEnums or at namespace level becomes Enums.E. The &&
                        // short-circuit keeps DeclaringType from being read for non-nested enums.
                        schemaName = type.IsNested
                            && type.DeclaringType != typeof(GlobalEnums)
                            ? "Enums." + type.DeclaringType.Name + "." + type.Name
                            : "Enums." + type.Name;
                    }
                    //Build a succinct name for generic types, e.g. PagableDTO_BenutzerDTO instead of blueControlAPI.Middleware.V1.DTOs.PagableDTO`1[blueControlAPI.Datamodell.DTO.BenutzerDTO]
                    else if (type.IsGenericType)
                    {
                        schemaName = BuildSchemaIdForGenericType(type);
                    }
                    // Replacements run in order on the whole id, so a namespace that is a prefix
                    // of another must come after it, or the longer one could no longer match.
                    // Replacements without a trailing dot glue the marker onto the type name, so a
                    // type X in the AnlageDTO namespace becomes AVX. The last step turns the + of
                    // nested CLR names into dots.
                    schemaName = schemaName
                        .Replace(typeof(BaseDataFieldsDto).Namespace + ".", "dto.")
                        .Replace(typeof(MiddlewareControllerBase).Namespace + ".", "controller.")
                        // Prevent conflict with blueControlAPI.Datamodel.DTO
                        .Replace(typeof(AnlageDTO).Namespace + ".", "AV")
                        // Prevent conflict with blueControlAPI.Datamodell.DTO.Events
                        .Replace(typeof(EventDetailDTO).Namespace + ".", "ED")
                        // Force use of blueControlAPI.Datamodell.DTO.AktorDTO instead of blueControlAPI.Datamodell.DbModell.Aktor
                        .Replace(typeof(AktorDTO).Namespace + ".", "")
                        .Replace(typeof(Aktor).Namespace + ".", "Model")
                        // remove namespace of Program
                        .Replace(typeof(Program).Namespace + ".", "")
                        // fix nested class ids to be valid in multiple programming languages (typescript openapi-typescript-codegen)
                        .Replace("+", ".");
                    return schemaName;
                });

                // The XML documentation file is expected beside the binaries under the assembly's
                // name; it feeds both Swashbuckle's own XML comments and the enum filter.
                string xmlFileName = Assembly.GetExecutingAssembly().GetName().Name + ".xml";
                string xmlFile = Path.Combine(AppContext.BaseDirectory, xmlFileName);
                options.IncludeXmlComments(xmlFile);
                using XmlReader xmlReader = XmlReader.Create(xmlFile);
                // XPathDocument reads the whole file in its constructor, so the XmlReader can be
                // disposed when this configuration lambda ends; the filter keeps only the
                // in-memory document.
                options.SchemaFilter<EnumSchemaFilter>(new XPathDocument(xmlReader));
                options.SchemaFilter<SingleOneOfSchemaFilter>();
                options.OperationFilter<BearerTokenAuthOperationFilter>();
                options.OperationFilter<SingleOneOfOperationFilter>();
                options.OperationFilter<SortResponsesOperationFilter>();
                // When several actions map to the same path and method, only the first is
                // documented and the rest are dropped.
                options.ResolveConflictingActions(apiDescriptions => apiDescriptions.First());
            });

            // Makes schema generation follow Newtonsoft.Json settings and attributes rather than
            // System.Text.Json.
            _ = services.AddSwaggerGenNewtonsoftSupport();

            return services;
        }

        /// <summary>
        /// Builds the namespace, a dot, and a name in which generic arity markers are dropped or
        /// flattened and type arguments are appended with underscores. For
        /// PagableDTO&lt;BenutzerDTO&gt; this gives the PagableDTO namespace followed by
        /// .PagableDTO_BenutzerDTO, and CustomSchemaIds then shortens the namespace.
        /// </summary>
        private static string BuildSchemaIdForGenericType(Type type)
        {
            StringBuilder sb = new();

            void AppendGenericTypeId(StringBuilder sb, Type t)
            {
                // A nested type is written as Declaring_Nested, recursing when the declaring type
                // is generic so that its own arguments are included.
                if (t.IsNested)
                {
                    //for nested classes Namespace(null),DeclaringType
                    //get the name of the declaring type
                    var declaring = t.DeclaringType!;
                    if (declaring.IsGenericType)
                    {
                        AppendGenericTypeId(sb, declaring);
                    }
                    else
                    {
                        sb.Append(declaring.Name);
                    }

                    sb.Append('_').Append(t.Name);
                }
                else
                {
                    sb.Append(t.Name);
                }

                // Scans backwards for the last backtick in the builder, which belongs to the name
                // just appended. A trailing `1 is cut off, so PagableDTO`1 becomes PagableDTO; any
                // other arity only loses the backtick, so Pair`2 becomes Pair2. Only one backtick
                // is handled per call.
                for (var i = sb.Length - 1; i >= 0; i--)
                {
                    if (sb[i] != '`')
                    {
                        continue;
                    }

                    if (i == sb.Length - 2 && sb[i + 1] == '1')
                    {
                        sb.Length = i;
                        break;
                    }

                    sb.Remove(i, 1);
                    break;
                }

                // Each type argument adds an underscore and its name, and generic arguments
                // recurse. For Wrapper<List<int>> the builder goes Wrapper, then _List, then
                // _Int32, giving Wrapper_List_Int32. Nested arguments are written as
                // Declaring_Nested, as above.
                foreach (var arg in t.GenericTypeArguments)
                {
                    _ = sb.Append('_');
                    if (arg.IsGenericType)
                    {
                        AppendGenericTypeId(sb, arg);
                    }
                    else if (arg.IsNested)
                    {
                        //for nested classes Namespace(null),DeclaringType
                        //get the name of the declaring type
                        var declaring = arg.DeclaringType!;
                        if (declaring.IsGenericType)
                        {
                            AppendGenericTypeId(sb, declaring);
                        }
                        else
                        {
                            sb.Append(declaring.Name);
                        }

                        sb.Append('_').Append(arg.Name);
                    }
                    else
                    {
                        sb.Append(arg.Name);
                    }
                }
            }

            // The namespace is written first so CustomSchemaIds can replace it with its short
            // form; a type with no namespace adds nothing before the dot.
            _ = sb.Append(type.Namespace).Append('.');

            AppendGenericTypeId(sb, type);

            return sb.ToString();
        }

        public static IApplicationBuilder UseOpenApi(this IApplicationBuilder app)
        {
            // Settings are resolved once when the pipeline is built; the filters and UI options
            // below read DeveloperMode from them.
            IOptions<AppSettings> appSettings = app.ApplicationServices.GetRequiredService<IOptions<AppSettings>>();

            _ = app.UseSwagger(options =>
            {
                // Outside developer mode the frontend document is still generated, but this filter
                // throws ObjectNotFound for it before serialization, so its JSON is not written
                // out.
                if (appSettings.Value.DeveloperMode is false)
                {
                    options.PreSerializeFilters.Add((document, _) =>
                    {
                        // The Api Controller docs are only hidden, not deactivated
                        if (string.Equals(document.Info.Title, FrontendDocTitle, StringComparison.Ordinal))
                        {
                            throw new ObjectNotFound();
                        }

                        return;
                    });
                }

                // Runs in every mode: the middleware document is matched by title, and removing
                // bearerAuth leaves only the middleware scheme of the two defined in AddOpenApi.
                options.PreSerializeFilters.Add((document, _) =>
                {
                    if (string.Equals(document.Info.Title, MiddlewareV1DocTitle, StringComparison.Ordinal))
                    {
                        // Middleware doc also has the Api Controller as inherited docs in components
                        // Therefore the Swagger element is removed from the component
                        document.Components?.SecuritySchemes?.Remove(BearerAuthSecurityDefinition);
                    }

                    return;
                });
            });

            _ = app.UseSwaggerUI(options =>
            {
                // The page title is the frontend title even when only the middleware document is
                // listed.
                options.DocumentTitle = FrontendDocTitle;

                if (appSettings.Value.DeveloperMode)
                {
                    // The frontend endpoint is listed only in developer mode, matching the filter
                    // that blocks its JSON otherwise.
                    options.SwaggerEndpoint($"/swagger/{FrontendDoc}/swagger.json", FrontendDoc);
                }
                options.SwaggerEndpoint($"/swagger/{MiddlewareV1Doc}/swagger.json", MiddlewareV1Doc);
                options.DisplayOperationId();
                options.DisplayRequestDuration();
                options.DocExpansion(DocExpansion.None);
                // Passing null shows the UI's operation filter box with no preset expression.
                options.EnableFilter(null);
                // Persisted authorization keeps entered credentials in the browser's localStorage
                // under "authorized", the same entry the injected login script updates.
                options.EnablePersistAuthorization();
                options.EnableTryItOutByDefault();

                // This js script intercepts the login response, and auto logs in
                // In this tool only, to make development faster
                if (appSettings.Value.DeveloperMode)
                {
                    InterceptLoginInformation(options);
                }
            });

            return app;
        }

        /// <summary>
        /// Intercepts responses from the Login endpoint and Middleware-Login endpoint to prefill the SwaggerUI with the correct bearer token
        /// </summary>
        public static void InterceptLoginInformation(this SwaggerUIOptions options)
        {
            // Swagger UI calls this function with each response. Successful logins, token
            // refreshes and changePwd/me calls preauthorize bearerAuth with the returned token.
            // Creating a middleware account by POST or changing its token preauthorizes
            // middlewareAuth with "Middleware " plus the token. Both branches also update the
            // persisted "authorized" entry so the token survives a reload. ReplaceLineEndings
            // flattens the script to a single line before it is embedded.
            options.UseResponseInterceptor(
            """
            (response) => {
                if ((response.url.endsWith('/api/auth')
                        || response.url.endsWith('/api/auth/refreshToken')
                        || response.url.endsWith('/api/benutzer/changePwd/me'))
                    && response.status === 200) {
                    const data = JSON.parse(response.data);
                    ui.preauthorizeApiKey('bearerAuth', data.token);

                    const authInfo = JSON.parse(localStorage.getItem('authorized')) || {};
                    authInfo['bearerAuth'] = {
                        'name': 'bearerAuth',
                        'schema': {
                            'type': 'http',
                            'description': 'JWT Authorization header using the Bearer scheme.',
                            'scheme': 'Bearer',
                            'bearerFormat': 'JWT'
                        },
                        'value': data.token
                    };
                    localStorage.setItem('authorized', JSON.stringify(authInfo));
                } else if (((response.url.endsWith('/api/middleware/zugaenge') && this.method === 'POST')
                         || new RegExp('/api/middleware/zugaenge/changeToken/[0-9]+$').test(response.url))
                      && response.status === 200) {
                    const data = JSON.parse(response.data);
                    ui.preauthorizeApiKey('middlewareAuth', 'Middleware ' + data.token);

                    const authInfo = JSON.parse(localStorage.getItem('authorized')) || {};
                    authInfo['middlewareAuth'] = {
                        'name': 'middlewareAuth',
                        'schema': {
                            'type': 'apiKey',
                            'description': 'Middleware Authorization header using a middleware-account-token.',
                            'name': 'Authorization',
                            'in': 'header'
                        },
                        'value': 'Middleware ' + data.token
                    };
                    localStorage.setItem('authorized', JSON.stringify(authInfo));
                }
                return response;
            }
            """.ReplaceLineEndings(" "));
        }
    }
}
