/*
 * Reads configuration and registers every service, authentication scheme, database context and
 * hosted service the API needs, then builds the HTTP request pipeline. The constructor normalises
 * the two SQL Server connection strings and writes them back into Configuration. ConfigureServices
 * then calls ConfigureDatabaseConnection, which may swap the sa password in those strings, probe
 * the server and create a health-check login. Options callbacks registered later read the
 * connection strings back from Configuration, so the order in which Configuration is written
 * matters. Configure then orders middleware so that exception handling, health checks and logging
 * wrap routing, authentication, endpoints and the optional single-page frontend.
 */
using AutoMapper;
using AutoMapper.EquivalencyExpression;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.ApiControllers;
using blueControlAPI.ComTask;
using blueControlAPI.ComTask.Monitoring;
using blueControlAPI.Datamodell.Conventions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.Mappings;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.ErrorMonitoring;
using blueControlAPI.Helper.Filter;
using blueControlAPI.Helper.HealthChecks;
using blueControlAPI.Helper.Json;
using blueControlAPI.Helper.Logging;
using blueControlAPI.HostedServices;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.HostedServices.SchedulingTaskQueue;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Logging;
using blueControlAPI.Middleware;
using blueControlAPI.Observability;
using blueControlAPI.OpenApi;
using blueControlAPI.Resources.Localization;
using blueControlAPI.ServiceHub;
using blueControlAPI.SignalR;
using blueControlAPI.SignalR.Main;
using blueControlAPI.Worker.Authentication;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WebSerial.Authentication;
using blueControlAPI.WebSerial;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Cors.Infrastructure;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.SignalR;
using Microsoft.AspNetCore.SpaServices;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Polly;
using Polly.Retry;
using Serilog;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;


namespace blueControlAPI
{
    /// <summary>
    /// The host calls the constructor first, then ConfigureServices, then Configure, and
    /// Configure's extra parameters are resolved from the container that ConfigureServices filled.
    /// </summary>
    public class Startup
    {

        /// <summary>
        /// Holds the AvDb connection string as it stood after the constructor ran, with the
        /// DefaultSqlSaPassword value still in it. ConfigureDatabaseConnection uses it as the
        /// starting point for the password swap and as the fallback login when the swapped password
        /// is rejected.
        /// </summary>
        private readonly string _defaultConnectionString;

        /// CORS Policy
        private readonly string _myAllowSpecificOrigins = "_myAllowSpecificOrigins";

        /// <summary>
        /// Rewrites the connection strings in Configuration so that every later reader of
        /// "AppSettings:ConnectionStringAvDb" and "AppSettings:ConnectionString" sees the
        /// normalised values.
        /// </summary>
        public Startup(IConfiguration configuration)
        {
            this.Configuration = configuration ?? throw new System.ArgumentNullException(nameof(configuration));

            // A value under the WHblueControlConnectionString key takes precedence over the
            // AppSettings connection strings and is only given an application name, with no
            // password swap.
            var whBlueControlConnectionString = SetApplicationNameIfNeeded(Configuration["WHblueControlConnectionString"]);

            // If neither WHblueControlConnectionString nor AppSettings:ConnectionStringAvDb is
            // set, _defaultConnectionString ends up null and ConfigureDatabaseConnection skips its
            // password handling.
            if (whBlueControlConnectionString == null)
            {
                var dummySqlSaPassword = KeyRing.GetKey(KeyRing.Key.DummySqlSaPassword);
                var defaultSqlSaPassword = KeyRing.GetKey(KeyRing.Key.DefaultSqlSaPassword);

                // Both AppSettings connection strings get the same treatment: an application name
                // is added, then a password equal to the DummySqlSaPassword key is replaced by the
                // DefaultSqlSaPassword key. Any other password is kept unchanged.
                whBlueControlConnectionString = ReplacePasswordIfNeeded(SetApplicationNameIfNeeded(Configuration["AppSettings:ConnectionStringAvDb"]), dummySqlSaPassword, defaultSqlSaPassword);
                // In the WHblueControlConnectionString branch AppSettings:ConnectionString is left
                // exactly as configured.
                Configuration["AppSettings:ConnectionString"] = ReplacePasswordIfNeeded(SetApplicationNameIfNeeded(Configuration["AppSettings:ConnectionString"]), dummySqlSaPassword, defaultSqlSaPassword);
            }

            _defaultConnectionString = whBlueControlConnectionString;
            // Writing the AvDb string back keeps Configuration and the field in step whichever
            // branch produced the value.
            Configuration["AppSettings:ConnectionStringAvDb"] = whBlueControlConnectionString;
        }

        /// <summary>
        /// Convenience overload for callers that only need the resulting string and do not need to
        /// know whether a swap happened.
        /// </summary>
        [return: NotNullIfNotNull(nameof(connectionString))]
        private static string? ReplacePasswordIfNeeded(string? connectionString, string oldPassword, string newPassword)
        {
            return ReplacePasswordIfNeeded(connectionString, oldPassword, newPassword, out _);
        }

        /// <summary>
        /// Swaps the password only on an exact, case-sensitive match with oldPassword. On a match
        /// the string is rebuilt through SqlConnectionStringBuilder, so its keywords come back in
        /// the builder's canonical form. On no match the input string is returned as it was.
        /// </summary>
        [return: NotNullIfNotNull(nameof(connectionString))]
        private static string? ReplacePasswordIfNeeded(string? connectionString, string oldPassword, string newPassword, out bool replaced)
        {
            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);

            // replaced is the signal ConfigureDatabaseConnection uses to decide whether the server
            // may still be running with the old sa password.
            replaced = string.Equals(sqlConnectionStringBuilder.Password, oldPassword, StringComparison.Ordinal);
            if (!replaced)
            {
                return connectionString;
            }

            sqlConnectionStringBuilder.Password = newPassword;

            return sqlConnectionStringBuilder.ToString();
        }

        /// <summary>
        /// Adds an Application Name made of the product label and SoftwareVersions.DisplayVersion
        /// unless the string already names one. For example, "Server=db;Application Name=Tool"
        /// comes back unchanged, while "Server=db" is rebuilt with the versioned name appended.
        /// </summary>
        [return: NotNullIfNotNull(nameof(connectionString))]
        private static string? SetApplicationNameIfNeeded(string? connectionString)
        {
            if (connectionString is null)
            {
                return null;
            }

            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
            // ShouldSerialize reports whether the keyword was present in the parsed string. The
            // extra emptiness test means an explicit but blank "Application Name=" is still
            // replaced.
            if (sqlConnectionStringBuilder.ShouldSerialize("Application Name") && !string.IsNullOrEmpty(sqlConnectionStringBuilder.ApplicationName))
            {
                return connectionString;
            }

            sqlConnectionStringBuilder.ApplicationName = $"blueControl {SoftwareVersions.DisplayVersion}";

            return sqlConnectionStringBuilder.ToString();
        }

        public IConfiguration Configuration { get; }

        /// <summary>
        /// True only when the variable holds exactly the lowercase text "true". Configure uses it
        /// to skip serving the bundled frontend inside a container.
        /// </summary>
        public static bool InDocker => Environment.GetEnvironmentVariable("DOTNET_RUNNING_IN_CONTAINER") == "true";

        // This method gets called by the runtime. Use this method to add services to the container.
        public virtual void ConfigureServices(IServiceCollection services)
        {
            // The activity covers the whole method and is disposed on return. StartActivity
            // returns null when nothing listens, and the using declaration accepts that.
            using var _ = OpenTelemetryExtensions.ActivitySource.StartActivity("Startup.ConfigureServices");

            // TryAdd keeps any TimeProvider registered earlier. Otherwise the system clock is
            // used, and the AutoMapper setup below resolves it from the container.
            services.TryAddSingleton(TimeProvider.System);

            // Lets hosted services such as StartUpHostedService and ComTaskHostedService start and
            // stop in parallel instead of one after another.
            services.Configure<HostOptions>(options => {
                options.ServicesStartConcurrently = true;
                options.ServicesStopConcurrently = true;
            });

            // IActionResultTypeMapper: MVC registers its own (internal) ActionResultTypeMapper with AddControllers.

            services.AddOpenTelemetryExport(Configuration);

            services.AddLogging(Configuration);

            services.AddErrorMonitoring(Configuration);

            // The policy name is the same string that Configure passes to UseCors. Despite the
            // field name, the policy accepts any origin, header and method.
            services.AddCors(options =>
            {
                options.AddPolicy(_myAllowSpecificOrigins,
                builder =>
                {
                    builder.AllowAnyHeader();
                    builder.AllowAnyOrigin();
                    builder.AllowAnyMethod();
                });
            });

            services.AddWeblateLocalization();

            // Must run before the AutoMapper factory is used, because that factory resolves
            // DbContextOptions<ApiDbContext>, which is registered in here.
            ConfigureDatabaseConnection(services);

            var appSettingsSection = Configuration.GetSection("AppSettings");
            // Get returns null when the section is missing, which is why the secret lookup below
            // uses the null-conditional operator.
            var appSettings = appSettingsSection.Get<AppSettings?>();
            var whCommSettingsSection = Configuration.GetSection("WhComm");
            var dbKeyEncryptionSettingsSection = Configuration.GetSection("DbKeyEncryption");

            services.Configure<AppSettings>(appSettingsSection);
            services.Configure<WhCommSettings>(whCommSettingsSection);
            services.Configure<DbKeyEncryptionSettings>(dbKeyEncryptionSettingsSection);

            // The JWT signing key is the UTF-8 bytes of AppSettings:Secret. A missing or empty
            // secret yields a zero-length key rather than an exception at this point.
            var key = string.IsNullOrEmpty(appSettings?.Secret) ? Array.Empty<byte>() : Encoding.UTF8.GetBytes(appSettings.Secret);
            // Bearer is both the default authenticate and challenge scheme. The Middleware and
            // WebSerial schemes added below are used only where an endpoint or handler names them.
            services.AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = "Bearer";
                options.DefaultChallengeScheme = "Bearer";
            })
            .AddJwtBearer("Bearer", options =>
            {
                options.RequireHttpsMetadata = false;
                options.SaveToken = true;
                // Only the HMAC-SHA256 signature and the key are checked. Issuer and audience are
                // not validated, and token lifetime follows the library's defaults.
                options.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    ValidAlgorithms = new[] { SecurityAlgorithms.HmacSha256 },
                    IssuerSigningKey = new SymmetricSecurityKey(key),
                    ValidateIssuer = false,
                    ValidateAudience = false,
                };
                options.Events = new JwtBearerEvents
                {
                    OnTokenValidated = AuthenticationWorker.OnTokenValidatedAsync,
                    OnMessageReceived = (context) =>
                    {
                        // The access_token query value is honoured only on paths that
                        // SignalRRoutes.IsSignalRRoute accepts. For example, "?access_token=abc"
                        // on such a path sets the token to "abc", while an empty value falls
                        // through to the WebSocket check.
                        if (SignalRRoutes.IsSignalRRoute(context.HttpContext.Request.Path))
                        {
                            var accesstoken = context.Request.Query["access_token"];
                            if (accesstoken.Count >= 1)
                            {
                                var token = accesstoken[0];
                                if (!string.IsNullOrEmpty(token))
                                {
                                    context.Token = token;
                                    return Task.CompletedTask;
                                }
                            }
                        }

                        // Otherwise the token may come from the Sec-WebSocket-Protocol header, as
                        // parsed by AuthenticationWorker. A null result leaves the header-based
                        // default in place.
                        var webSocketToken = AuthenticationWorker.GetAccessTokenFromWebSocketSubProtocols(context.Request.Headers.SecWebSocketProtocol);
                        if (webSocketToken is not null)
                        {
                            context.Token = webSocketToken;
                        }
                        return Task.CompletedTask;
                    }
                };
            })
            .AddScheme<AuthenticationSchemeOptions, MiddlewareAuthenticationHandler>("Middleware", options => { })
            .AddScheme<AuthenticationSchemeOptions, WebSerialAuthenticationHandler>("WebSerial", options => { });

            // Registered as a singleton because it is an IMiddleware-style component that
            // Configure adds with UseMiddleware.
            services.AddSingleton<ApiDbContextInterceptorMiddleware>();
            services.AddRouting()
                .AddControllers(config =>
                {
                    config.Filters.Add<CustomExceptionSimulationFilter>();
                    config.Filters.Add<LockRouteFilter>();
                })
                .AddCookieTempDataProvider()
                .AddNewtonsoftJson(opt =>
                {
                    // Ignoring reference loops lets entity graphs with back-references serialise
                    // instead of throwing. The binder limits which types type-name handling may
                    // bind to.
                    opt.SerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
                    opt.SerializerSettings.SerializationBinder = new RestrictedSerializationBinder();
                });

            // Each check is named after its class, and that name appears in the response written
            // for /api/healthz.
            services.AddHealthChecks().AddCheck<ComTaskHealthCheck>(nameof(ComTaskHealthCheck))
                .AddCheck<AnlagenDbConnectionHealthCheck>(nameof(AnlagenDbConnectionHealthCheck))
                .AddCheck<WhCommServerHealthCheck>(nameof(WhCommServerHealthCheck));

            // Register all gRPC clients.
            services.AddWhCommGrpcClients(whCommSettingsSection);

            services.AddSignalR();
            // Replaces SignalR's default user id lookup, so SignalR user targeting uses the value
            // ClientSessionIdProvider returns.
            services.AddSingleton<IUserIdProvider, ClientSessionIdProvider>();

            // The factory runs per scope and is handed the container, so it can resolve database
            // options while the mapper configuration is being built.
            services.AddAutoMapper((IServiceProvider serviceProvider, IMapperConfigurationExpression config) =>
            {
                config.AddCollectionMappers();
                // AvDbContext is resolved through the service provider here, while ApiDbContext is
                // built by hand below.
                config.UseEntityFrameworkCoreModel<AvDbContext>(serviceProvider);

                // Temporary DbContext instance to create a AvDbModel instance for the AutoMappers FindTypeMapFor
                var timeProvider = serviceProvider.GetRequiredService<TimeProvider>();
                var dbContextOptions = serviceProvider.GetRequiredService<DbContextOptions<ApiDbContext>>();
                // A throwaway ApiDbContext is created only to reach its Model. The encryption
                // provider that does nothing avoids the real column-encryption setup, and the
                // using declaration disposes the context once the configuration is built.
                using var dbContext = new ApiDbContext(dbContextOptions, timeProvider, new NoDbColumnEncryptionProvider());
                config.UseEntityFrameworkCoreModel(dbContext.Model);
            }, new[] { typeof(MappingProfiles) }, ServiceLifetime.Scoped);

            // Hosted services start in registration order unless the concurrent start set above
            // applies, so StartUpHostedService comes before the ComTask services.
            services.AddHostedService<StartUpHostedService>();
            services.AddComTask();
            services.AddHostedService<ComTaskHostedService>();

            services.AddScoped<IServiceResolver, ServiceResolver>();

            services.AddScoped<ApiEnvironmentResolver>();
            // Within one scope, IApiEnvironment is whatever the scoped ApiEnvironmentResolver
            // exposes. ConfigureDatabaseConnection also routes ApiDbContext through this
            // environment.
            services.AddScoped<IApiEnvironment>(serviceProvider => serviceProvider.GetRequiredService<ApiEnvironmentResolver>().ApiEnvironment);

            services.AddWebSerialServices();
            services.RegisterMiddlewareServices();
            services.AddBlueControlBackgroundTaskQueue();
            services.AddBlueControlScheduledTask();

            services.AddBlueControlDependency();

            services.AddServiceHubClient(Configuration);
            services.AddOpenApi();

            // Outgoing webhook calls give up after 10 seconds and carry the product's User-Agent
            // header.
            services.AddHttpClient("Webhook", client =>
            {
                client.Timeout = TimeSpan.FromSeconds(10);
                client.DefaultRequestHeaders.UserAgent.Add(SystemdatenManager.GetProductInfoHeaderValue());
            });

            // The ServiceExport client sets no timeout, so HttpClient's own default applies.
            services.AddHttpClient("ServiceExport", client =>
            {
                client.DefaultRequestHeaders.UserAgent.Add(SystemdatenManager.GetProductInfoHeaderValue());
            });
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public virtual void Configure(IApplicationBuilder app, IHostEnvironment env, IApiEnvironment apiEnvironment, IAnlagenManager anlagenManager, TimeProvider timeProvider)
        {
            // Configure receives IApiEnvironment, IAnlagenManager and TimeProvider from the
            // container built by ConfigureServices.
            using var _ = OpenTelemetryExtensions.ActivitySource.StartActivity("Startup.Configure");

            // The remote logging configuration of the communication service is updated only when
            // no demo installation is present.
            if (!anlagenManager.ContainsDemoAnlage())
            {
                var remoteLoggingService = apiEnvironment.ResolveService<IRemoteLoggingService>();
                remoteLoggingService.UpdateCommServiceRemoteLoggingConfigurationAsync();
            }

            // Sits first so that it wraps every middleware added after it.
            app.UseUnhandledExceptionLogging();

            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }


            // Failed requests are re-executed against /api/error. AllowStatusCode404Response makes
            // a 404 from that path an accepted response instead of rethrowing the original
            // exception.
            app.UseExceptionHandler(new ExceptionHandlerOptions
            {
                ExceptionHandlingPath = "/api/error",
                AllowStatusCode404Response = true
            });

            // Placed before request logging, routing, CORS and authentication, so /api/healthz is
            // answered without a token and is not written to the request log.
            app.UseHealthChecks("/api/healthz", new HealthCheckOptions
            {
                ResponseWriter = HealthCheckCustomResponseWriter.WriteResponseAsync
            });

            // Must come before routing and endpoints so that WebSocket upgrades reach the SignalR
            // hub.
            app.UseWebSockets();

            // Chooses the log level per request. Nested AggregateExceptions that each hold exactly
            // one non-null inner exception are unwrapped first, so the level is based on the real
            // cause.
            app.UseSerilogRequestLogging(options => options.GetLevel = (httpContext, elapsedMilliseconds, ex) => {
                while (
                    ex is AggregateException aggrgateException
                    && aggrgateException.InnerExceptions is not null
                    && aggrgateException.InnerExceptions.Count == 1
                    && aggrgateException.InnerExceptions[0] is not null)
                {
                    ex = aggrgateException.InnerExceptions[0];
                }
                if (ex is null)
                {
                    // With no exception the status code decides: for example, 503 logs as Error
                    // and 404 logs as Information.
                    return httpContext.Response.StatusCode >= 500 ? Serilog.Events.LogEventLevel.Error : Serilog.Events.LogEventLevel.Information;
                }

                if (ex is OperationCanceledException operationCanceledException)
                {
                    // A cancellation caused by the client aborting the request is expected. It
                    // logs as Debug under 30 seconds (for example after 12 s) and as Warning from
                    // 30 seconds on (for example after 45 s). A cancellation from any other token
                    // logs as Error.
                    return operationCanceledException.CancellationToken.CanBeCanceled && operationCanceledException.CancellationToken == httpContext.RequestAborted
                        ? elapsedMilliseconds < 30 * 1000
                            ? Serilog.Events.LogEventLevel.Debug
                            : Serilog.Events.LogEventLevel.Warning
                        : Serilog.Events.LogEventLevel.Error;
                }

                return Serilog.Events.LogEventLevel.Error;
            });

            app.UseRouting();

            // Must sit between UseRouting and UseEndpoints for the named policy to apply to
            // endpoint requests.
            app.UseCors(_myAllowSpecificOrigins);

            app.UseAuthentication();
            // Runs after authentication and before authorization, so it sees the authenticated
            // user before authorization decides access.
            app.UseMiddleware<ApiDbContextInterceptorMiddleware>();
            app.UseAuthorization();

            app.UseWeblateLocalization();

            app.UseEndpoints(endpoints =>
            {
                // The main SignalR hub lives at hub/main. The JWT OnMessageReceived handler
                // supplies its token from the query string or the WebSocket subprotocol.
                endpoints.MapHub<MainHub>("hub/main");

                endpoints.MapControllers();
                // Fallback for dynamically middleware requests that are sent to the API.
                endpoints.MapFallback("/middleware/", Middleware.MiddlewareLoggingAttribute.OnUnmappedMiddlewareRequestAsync);
            });

            app.UseOpenApi();

            // The frontend is expected in a "frontend" folder next to the application binaries.
            string frontendPath = Path.Combine(AppContext.BaseDirectory, "frontend");

            // The frontend is served only outside a container and only if that folder exists.
            // Otherwise only API routes answer.
            if (!InDocker && Directory.Exists(frontendPath))
            {
                // Mapping the empty path matches every request that reaches this point, that is,
                // anything the endpoints did not handle.
                app.Map(new PathString(""), client =>
                {
                    var frontendAppDist = new StaticFileOptions
                    {
                        FileProvider = new PhysicalFileProvider(frontendPath),
                        OnPrepareResponse = ctx =>
                        {
                            // no-cache makes browsers revalidate each file. An ETag equal to the
                            // informational version changes with every build, so a new release is
                            // fetched while an unchanged one can be revalidated against the same
                            // tag.
                            ctx.Context.Response.Headers.CacheControl = "no-cache";
                            ctx.Context.Response.Headers.ETag = SoftwareVersions.InformationalVersion;
                        }
                    };
                    client.UseSpaStaticFiles(frontendAppDist);
                    client.Use((next) =>
                    {
                        return new RequestDelegate(async (context) =>
                        {
                            // An OPTIONS request that matched no endpoint would otherwise reach
                            // the SPA fallback and receive the index page. It is answered with 405
                            // and an Allow header listing GET and HEAD.
                            if (context.GetEndpoint() == null && HttpMethods.IsOptions(context.Request.Method))
                            {
                                context.Response.StatusCode = StatusCodes.Status405MethodNotAllowed;
                                context.Response.Headers.Allow = $"{HttpMethods.Get}, {HttpMethods.Head}";
                            }
                            else
                            {
                                await next.Invoke(context);
                            }
                        });
                    });

                    // Any remaining request gets the SPA's default page, served with the same file
                    // provider and cache headers as the static files.
                    client.UseSpa(spa =>
                    {
                        spa.Options.DefaultPageStaticFileOptions = frontendAppDist;
                    });
                });
            }
        }

        /// <summary>
        /// Moves the sa password from the DefaultSqlSaPassword value to the SecretSqlSaPassword
        /// value and registers both DbContexts. It then checks whether the AvDb database exists,
        /// falling back to the old password and changing it on the server when needed. Outside
        /// design time it also ensures that a health login exists.
        /// </summary>
        private void ConfigureDatabaseConnection(IServiceCollection services)
        {
            var defaultSqlSaPassword = KeyRing.GetKey(KeyRing.Key.DefaultSqlSaPassword);
            var secretSqlSaPassword = KeyRing.GetKey(KeyRing.Key.SecretSqlSaPassword);

            var avDbConnectionString = string.Empty;
            var apiConnectionString = string.Empty;
            bool replacePasswordInAppSettings = false;
            if (!string.IsNullOrEmpty(_defaultConnectionString))
            {
                // Only the result for the AvDb string sets replacePasswordInAppSettings. The API
                // string is swapped the same way, but its outcome does not affect that flag.
                avDbConnectionString = ReplacePasswordIfNeeded(_defaultConnectionString, defaultSqlSaPassword, secretSqlSaPassword, out replacePasswordInAppSettings);
                apiConnectionString = ReplacePasswordIfNeeded(Configuration["AppSettings:ConnectionString"], defaultSqlSaPassword, secretSqlSaPassword);
            }

            // Configuration is rewritten only when the AvDb string actually held the
            // DefaultSqlSaPassword value. Otherwise both entries keep their constructor values.
            if (replacePasswordInAppSettings)
            {
                Configuration["AppSettings:ConnectionStringAvDb"] = avDbConnectionString;
                Configuration["AppSettings:ConnectionString"] = apiConnectionString;
            }

            _ = bool.TryParse(Configuration["Logging:DatabaseCommands:DebugConsole"], out bool logCommandsToDebugConsole);
            _ = bool.TryParse(Configuration["Logging:DatabaseCommands:File"], out bool logCommandsToFile);

            // The options callback reads Configuration when the options are built, so it sees the
            // strings as rewritten above. Options are transient, while the context itself is
            // scoped.
            services.AddDbContext<AvDbContext>(options =>
            {
                options.UseSqlServer(Configuration["AppSettings:ConnectionStringAvDb"], o => o.UseQuerySplittingBehavior(QuerySplittingBehavior.SingleQuery));
                options.ConfigureWarnings(b => b.Log(CoreEventId.ManyServiceProvidersCreatedWarning));
            }, contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Transient);

            services.AddDbContext<ApiDbContext>(options =>
            {
                options.UseSqlServer(Configuration["AppSettings:ConnectionString"], o => o.UseQuerySplittingBehavior(QuerySplittingBehavior.SingleQuery));
                options.ConfigureWarnings(b => b.Log(CoreEventId.ManyServiceProvidersCreatedWarning));
            }, contextLifetime: ServiceLifetime.Scoped, optionsLifetime: ServiceLifetime.Transient);

            // Replaces the AddDbContext registration of ApiDbContext itself, so injecting
            // ApiDbContext returns the scope's IApiEnvironment.DbContext.
            // DbContextOptions<ApiDbContext> from the call above stays registered and is still
            // used, for example by the AutoMapper setup.
            services.Replace(ServiceDescriptor.Transient<ApiDbContext>(serviceProvider =>
                serviceProvider.GetRequiredService<IApiEnvironment>().DbContext));

            bool dbExists;
            try
            {
                // Opening the connection is retried only for the two listed SQL error numbers and
                // for cancellation, with linearly growing waits from a 5 second base. Other errors
                // go straight to the catch clauses.
                var pipeline = new ResiliencePipelineBuilder()
                       .AddRetry(new RetryStrategyOptions
                       {
                           ShouldHandle = arguments => ValueTask.FromResult(arguments.Outcome.Exception is SqlException sqlex && (sqlex.Number == 10054 || sqlex.Number == 10061)
                               || arguments.Outcome.Exception is OperationCanceledException),
                           Delay = TimeSpan.FromSeconds(5),
                           BackoffType = DelayBackoffType.Linear
                       })
                     .Build();

                var connectionString = Configuration["AppSettings:ConnectionStringAvDb"];
                using var sqlConnection = new SqlConnection(connectionString);
                // Polly retries the open, and SqlConnectionOverrides.OpenWithoutRetry turns off
                // SqlClient's own open retry so the two retry layers do not stack.
                pipeline.Execute(sqlConnection.Open, SqlConnectionOverrides.OpenWithoutRetry);
                dbExists = DoesDatabaseFromConnectionStringExist(sqlConnection, connectionString);
            }
            catch (SqlException sqlException) when (sqlException.Number == 4060/*Cannot open database*/)
            {
                // This clause is checked before the fallback clause, so a missing database yields
                // false even when the password was swapped, and no password change is attempted.
                dbExists = false;
            }
            catch when (replacePasswordInAppSettings)
            {
                var connectionStringWithDefaultSqlSaPassword = _defaultConnectionString;
                // Connects with the old password and without naming a database, so the login works
                // even before the database exists.
                var connectionStringWithoutDatabase = GetMsSqlConnectionStringWithoutDatabase(connectionStringWithDefaultSqlSaPassword);
                using var sqlConnection = new SqlConnection(connectionStringWithoutDatabase);
                sqlConnection.Open(SqlConnectionOverrides.OpenWithoutRetry);

                dbExists = DoesDatabaseFromConnectionStringExist(sqlConnection, connectionStringWithDefaultSqlSaPassword);
                // Changes sa to the SecretSqlSaPassword value, so later connections using the
                // rewritten strings can log in. The health login is created on this same
                // connection first.
                ChangePasswordSqlServer(sqlConnection, defaultSqlSaPassword, secretSqlSaPassword);
            }

            // At EF design time the existence message and the health login creation are skipped,
            // while the registrations and the probe above still run.
            if (!EF.IsDesignTime)
            {
                Console.WriteLine(dbExists ? "Using existing database..." : "Creating new database...");

                /// Create sql server login for container-health-checks.
                if (replacePasswordInAppSettings)
                {
                    // Uses the swapped AvDb string without its database, so this login runs with
                    // the SecretSqlSaPassword value.
                    var connectionStringWithoutDatabase = GetMsSqlConnectionStringWithoutDatabase(avDbConnectionString);
                    using (var sqlConnection = new SqlConnection(connectionStringWithoutDatabase))
                    {
                        sqlConnection.Open();
                        // The health login gets the DefaultSqlSaPassword value as its password.
                        // The IF NOT EXISTS guard makes repeated starts harmless.
                        string createHealthUserSql = GetCreateHealthUserSql(defaultSqlSaPassword);
                        using var sqlCommand = new SqlCommand(createHealthUserSql, sqlConnection);
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Clearing InitialCatalog lets the connection reach the server even when the target
        /// database does not exist yet.
        /// </summary>
        private static string GetMsSqlConnectionStringWithoutDatabase(string connectionString)
        {
            var msSqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString)
            {
                InitialCatalog = string.Empty
            };

            return msSqlConnectionStringBuilder.ToString();
        }

        /// <summary>
        /// The database name is read from the given connection string, not from the open
        /// connection, so a connection without a database can check for the target one. An empty
        /// catalog name matches nothing and yields false.
        /// </summary>
        private static bool DoesDatabaseFromConnectionStringExist(SqlConnection sqlConnection, string connectionString)
        {
            var sqlConnectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
            // The name is passed as the @DatabaseName parameter. IIF with CAST to bit returns a
            // single bit, which ExecuteScalar hands back as a bool.
            var select = @$"SELECT CAST(IIF(COUNT(*) > 0, 1, 0) as bit) FROM sys.databases d WHERE d.name = @DatabaseName;";
            using var sqlCommand = new SqlCommand(select, sqlConnection);
            _ = sqlCommand.Parameters.Add("@DatabaseName", System.Data.SqlDbType.NVarChar).Value = sqlConnectionStringBuilder.InitialCatalog;
            return (bool)sqlCommand.ExecuteScalar();
        }

        /// <summary>
        /// Changes the sa password in MS SQL Server for the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string specifying the server to connect to.</param>
        /// <param name="defaultPassword">The current password for the sa account.</param>
        /// <param name="changedPassword">The new password to set for the sa account.</param>
        public static void ChangePasswordSqlServer(string connectionString, string defaultPassword, string changedPassword)
        {
            // Opens a server-level connection from the given string and delegates to the overload
            // that works on an open connection.
            var connectionStringWithoutDatabase = GetMsSqlConnectionStringWithoutDatabase(connectionString);
            using var sqlConnection = new SqlConnection(connectionStringWithoutDatabase);
            sqlConnection.Open();

            ChangePasswordSqlServer(sqlConnection, defaultPassword, changedPassword);
        }

        /// <summary>
        /// Creates the health login using the old password, then sets the new sa password. It
        /// closes the connection and clears its pool so that no pooled connection opened under the
        /// old password is reused.
        /// </summary>
        private static void ChangePasswordSqlServer(SqlConnection sqlConnection, string defaultPassword, string changedPassword)
        {
            {
                string createHealthUserSql = GetCreateHealthUserSql(defaultPassword);
                using var sqlCommand = new SqlCommand(createHealthUserSql, sqlConnection);
                sqlCommand.ExecuteNonQuery();
            }

            // ALTER LOGIN cannot take a parameter for the password, so the value is embedded
            // through ToNVarcharLiteral.
            var sql = $"ALTER LOGIN [sa] WITH PASSWORD={blueControlAPI.Helper.StringHelper.ToNVarcharLiteral(changedPassword)}";
            using var sqlCommand1 = new SqlCommand(sql, sqlConnection);
            sqlCommand1.ExecuteNonQuery();
            sqlConnection.Close();
            SqlConnection.ClearPool(sqlConnection);
        }

        private static string GetCreateHealthUserSql(string password)
        {
            // Builds one guarded statement: if no login named health exists, EXEC runs an inner
            // batch that switches to master, creates the login with the given password and denies
            // it VIEW ANY DATABASE. ToNVarcharLiteral is applied twice, once to the password
            // inside the inner batch and once to the whole inner batch text passed to EXEC. The
            // USE inside EXEC affects only that inner batch.
            return $"IF NOT EXISTS(SELECT 1 FROM sys.sql_logins sl WHERE sl.name = N'health') EXEC({blueControlAPI.Helper.StringHelper.ToNVarcharLiteral($"USE [master]; CREATE LOGIN [health] WITH PASSWORD={blueControlAPI.Helper.StringHelper.ToNVarcharLiteral(password)}; DENY VIEW ANY DATABASE TO [health];")});";
        }

        private void ConfigureAvDbContext(DbContextOptionsBuilder options)
        {
            options.UseSqlServer(Configuration["AppSettings:ConnectionStringAvDb"], o => o.UseQuerySplittingBehavior(QuerySplittingBehavior.SingleQuery));
            options.ConfigureWarnings(b => b.Log(CoreEventId.ManyServiceProvidersCreatedWarning));
        }

        private void ConfigureApiDbContext(DbContextOptionsBuilder options)
        {
            options.UseSqlServer(Configuration["AppSettings:ConnectionString"], o => o.UseQuerySplittingBehavior(QuerySplittingBehavior.SingleQuery));
            options.ConfigureWarnings(b => b.Log(CoreEventId.ManyServiceProvidersCreatedWarning));
        }
    }
}
