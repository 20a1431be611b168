/*
 * Runs AuthenticationWorker.AuthenticateAsync against a real ApiDbContext on an in-memory SQLite
 * connection, for a right password, a wrong one, and a run of wrong ones that locks the login and
 * later expires. TestEnvironment builds the database and a settable Clock. It also builds an
 * IApiEnvironment proxy whose handlers serve the context, mapper, settings and current user, and
 * services that are resolved come from its dictionary. A new worker is made for each attempt,
 * while the user row, its failure counter and the clock carry over between attempts in the same
 * environment.
 */
using System.IdentityModel.Tokens.Jwt;
using System.Reflection;
using System.Security.Claims;
using System.Text;
using AutoMapper;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.DbColumnEncryption.Providers;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker.Authentication;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.IdentityModel.Tokens;
using Xunit;
using Anlage = blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.Anlage;

namespace blueControl.Tests.Worker;

/// <summary>
/// Sign-in through AuthenticationWorker with the project's own BenutzerManager and password hasher on the
/// project's ApiDbContext over SQLite in memory. Only the services the sign-in of a plain user (no card, no 4/6-eyes group)
/// merely resolves are stand-ins.
/// </summary>
public class AuthenticationWorkerTests
{
    /// <summary>
    /// Login sends this name and ReloadUserAsync looks it up, so it ties each attempt to the seeded
    /// user.
    /// </summary>
    private const string UserName = "anna";
    private const string RightPassword = "Richtig#2026";
    /// <summary>
    /// Served to the worker through AppSettings and used again to validate the token's signature;
    /// both uses must hold the same text.
    /// </summary>
    private const string Secret = "a-signing-secret-of-the-test-that-is-longer-than-256-bits-0123456789";

    [Fact]
    public async Task RightPasswordGetsASignedTokenForTheUser()
    {
        using var env = new TestEnvironment();
        long userId = await env.AddUserAsync();

        // Each attempt gets its own empty DefaultHttpContext.
        AuthenticationResult result = await env.Worker().AuthenticateAsync(Login(RightPassword), new DefaultHttpContext());

        // A null LoginFailed marks success; the failure tests check the reverse, with Login null.
        Assert.Null(result.LoginFailed);
        Assert.Equal(GlobalEnums.LoginSteps.LoginSuccess, result.Login!.LoginStep);
        // The returned login does not carry the password back.
        Assert.Null(result.Login.Passwort);
        // Only the signature is validated with the shared key; issuer, audience and lifetime
        // checks are off, so the claims can be read regardless of the token's time window.
        ClaimsPrincipal principal = new JwtSecurityTokenHandler().ValidateToken(result.Login.Token, new TokenValidationParameters
        {
            IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Secret)),
            ValidateIssuer = false,
            ValidateAudience = false,
            ValidateLifetime = false
        }, out _);
        // The NameIdentifier claim holds the user's id as text; for example, id 1 is expected as
        // "1".
        Assert.Equal(userId.ToString(), principal.FindFirstValue(ClaimTypes.NameIdentifier));
        // ReloadUserAsync clears tracking first, so the sign-in flag is read from the stored row.
        Assert.True((await env.ReloadUserAsync()).Anmeldestatus);
    }

    [Fact]
    public async Task WrongPasswordIsRefusedAndCounted()
    {
        using var env = new TestEnvironment();
        await env.AddUserAsync();

        AuthenticationResult result = await env.Worker().AuthenticateAsync(Login("Falsch#2026"), new DefaultHttpContext());

        Assert.Null(result.Login);
        Assert.Equal(LoginFailed.FailReason.PasswordWrong, result.LoginFailed!.Reason);
        // One failure is still within what LoginLock allows, so no lock minutes are reported.
        Assert.Equal(0, result.LoginFailed.LoginLockedForMinutes);
        Benutzer user = await env.ReloadUserAsync();
        // The failure counter is persisted on the user row, not just returned.
        Assert.Equal(1, user.FehlgeschlageneAnmeldungen);
        Assert.False(user.Anmeldestatus);
    }

    [Fact]
    public async Task RepeatedFailuresLockTheLoginAsLoginLockSays()
    {
        using var env = new TestEnvironment();
        await env.AddUserAsync();

        // LoginLock allows three failures; the fourth locks for 2^0 = 1 minute.
        for (int attempt = 1; attempt <= LoginLock.AllowedFailedAttemptsWithoutLock; attempt++)
        {
            // Each failure within the allowance is refused as a wrong password, not yet as a lock.
            AuthenticationResult failed = await env.Worker().AuthenticateAsync(Login("Falsch"), new DefaultHttpContext());
            Assert.Equal(LoginFailed.FailReason.PasswordWrong, failed.LoginFailed!.Reason);
        }

        // The first failure past the allowance is refused as locked.
        AuthenticationResult locked = await env.Worker().AuthenticateAsync(Login("Falsch"), new DefaultHttpContext());
        Assert.Equal(LoginFailed.FailReason.UserLoginIsLocked, locked.LoginFailed!.Reason);
        // The lock length is compared both with LoginLock's own calculation for four failures and
        // with the literal 1.
        Assert.Equal(LoginLock.CalculateLockedForMinutes(4), locked.LoginFailed.LoginLockedForMinutes);
        Assert.Equal(1, locked.LoginFailed.LoginLockedForMinutes);

        // While locked, even the right password gets no token.
        env.Clock.Advance(TimeSpan.FromSeconds(30));
        // Thirty seconds into a one-minute lock, the login is still refused.
        AuthenticationResult rightWhileLocked = await env.Worker().AuthenticateAsync(Login(RightPassword), new DefaultHttpContext());
        Assert.Null(rightWhileLocked.Login);
        Assert.Equal(LoginFailed.FailReason.UserLoginIsLocked, rightWhileLocked.LoginFailed!.Reason);
        // A right password while locked adds no failure: the count afterwards is 3 + 1 + 1 wrong
        // while locked = 5, not 6.
        Assert.Equal(1, rightWhileLocked.LoginFailed.LoginLockedForMinutes);

        // A wrong password while locked counts: the fifth failure locks for 2^1 = 2 minutes.
        AuthenticationResult wrongWhileLocked = await env.Worker().AuthenticateAsync(Login("Falsch"), new DefaultHttpContext());
        Assert.Equal(LoginFailed.FailReason.UserLoginIsLocked, wrongWhileLocked.LoginFailed!.Reason);
        // A fifth failure doubles the lock to 2 minutes.
        Assert.Equal(2, wrongWhileLocked.LoginFailed.LoginLockedForMinutes);
        Assert.Equal(5, (await env.ReloadUserAsync()).FehlgeschlageneAnmeldungen);

        // Once the lock has run out, the right password signs in and the count is reset.
        env.Clock.Advance(TimeSpan.FromMinutes(2) + TimeSpan.FromSeconds(1));
        // The clock now stands 2 minutes and 1 second after the second lock began, so that lock
        // has run out.
        AuthenticationResult afterLock = await env.Worker().AuthenticateAsync(Login(RightPassword), new DefaultHttpContext());
        Assert.Null(afterLock.LoginFailed);
        Assert.False(string.IsNullOrEmpty(afterLock.Login!.Token));
        // A successful sign-in sets the counter back to 0.
        Assert.Equal(0, (await env.ReloadUserAsync()).FehlgeschlageneAnmeldungen);
    }

    /// <summary>
    /// DatenbankId 1 is the same number the environment returns for GetAnlagenId and uses as the
    /// Anlage id.
    /// </summary>
    private static LoginDTO Login(string password) => new()
    {
        BenutzerName = UserName,
        Passwort = password,
        DatenbankId = 1,
        LoginStep = GlobalEnums.LoginSteps.NormaleAnmeldung
    };

    /// <summary>
    /// A TimeProvider whose time moves only through Advance. The same instance goes to ApiDbContext
    /// and is registered as TimeProvider, so the worker and the context read one time.
    /// </summary>
    private sealed class Clock : TimeProvider
    {
        /// <summary>
        /// A fixed start, so lock expiry depends only on the Advance calls a test makes.
        /// </summary>
        private DateTimeOffset _now = new(2026, 12, 14, 8, 0, 0, TimeSpan.Zero);
        public override DateTimeOffset GetUtcNow() => _now;
        public void Advance(TimeSpan by) => _now += by;
    }

    /// <summary>
    /// The per-request environment: one in-memory database, the project's BenutzerManager and
    /// PasswordHasher, a settable clock; other services the worker resolves are stand-ins that do nothing.
    /// </summary>
    private sealed class TestEnvironment : IDisposable
    {
        public Clock Clock { get; } = new();
        /// <summary>
        /// The in-memory database exists only while this connection is open, so it is opened in the
        /// constructor and disposed last.
        /// </summary>
        private readonly SqliteConnection _connection = new("DataSource=:memory:");
        private readonly ApiDbContext _db;
        private readonly IApiEnvironment _apiEnvironment;
        /// <summary>
        /// The services Resolve hands out. Types not registered in the constructor get a
        /// handler-less Stand proxy on first request, which is stored so later requests return the
        /// same object.
        /// </summary>
        private readonly Dictionary<Type, object> _services = new();
        /// <summary>
        /// Set through the SetUser handler. While it is null, GetUserId and GetUserPrincipal fall
        /// back to user id 0.
        /// </summary>
        private Benutzer _user;

        public TestEnvironment()
        {
            // The connection must be open before EnsureCreated, or the schema would be built in a
            // database that is gone once it closes.
            _connection.Open();
            var optionsBuilder = new DbContextOptionsBuilder<ApiDbContext>().UseSqlite(_connection);
            // Marks the context as a unit-test context, so OnModelCreating leaves out the seed data.
            ((IDbContextOptionsBuilderInfrastructure)optionsBuilder).AddOrUpdateExtension(new UnitTestOptionsExtension());
            // The context gets the same clock and an encryption provider, so stored columns go
            // through the provider's path.
            _db = new ApiDbContext(optionsBuilder.Options, Clock, new NoDbColumnEncryptionProvider());
            _db.Database.EnsureCreated();
            var anlage = new Anlage { Id = 1, Anlagennummer = "1", Datenbankname = "test" };
            // Only the Benutzer-to-LoginDTO map is configured; any other mapping the worker asked
            // for would fail.
            IMapper mapper = new MapperConfiguration(cfg => cfg.CreateMap<Benutzer, LoginDTO>()).CreateMapper();

            // Handler keys are method names, and properties appear as their get_ accessors because
            // DispatchProxy dispatches accessor methods. Generic ResolveService<T> calls go to
            // Resolve with T.
            _apiEnvironment = Stand.In<IApiEnvironment>(new()
            {
                ["get_DbContext"] = _ => _db,
                ["get_Mapper"] = _ => mapper,
                ["get_Loc"] = _ => Stand.In<IStringLocalizer<L10n>>(new()
                {
                    ["get_Item"] = a => new LocalizedString((string)a[0], (string)a[0])
                }),
                ["get_Settings"] = _ => new AppSettings { Secret = Secret },
                ["get_Log"] = _ => NullLogger.Instance,
                ["GetAnlagenId"] = _ => 1L,
                ["GetAnlage"] = _ => anlage,
                ["SetUser"] = a => _user = (Benutzer)a[0],
                ["GetUser"] = _ => _user,
                ["GetUserId"] = _ => _user?.Id ?? 0L,
                ["GetUserPrincipal"] = _ => new BlueControlPrincipal(_user?.Id ?? 0, 1),
                ["GetSystemUserPrincipal"] = _ => new BlueControlPrincipal(0, 1),
                ["ResolveService"] = a => Resolve((Type)a[0]),
            }, resolveGeneric: Resolve);

            // The clock is registered so that resolving TimeProvider yields the same instance the
            // context uses.
            _services[typeof(TimeProvider)] = Clock;
            _services[typeof(IPasswordHasher<Benutzer>)] = new PasswordHasher<Benutzer>();
            _services[typeof(ILogger<AuthenticationWorker>)] = NullLogger<AuthenticationWorker>.Instance;
            // BenutzerManager is built on this same environment, so it shares the context and the
            // current user with the worker.
            _services[typeof(IBenutzerManager)] = new BenutzerManager(_apiEnvironment);
        }

        /// <summary>
        /// Looks the type up, and otherwise creates and caches a proxy with an empty handler table,
        /// so every call on it returns defaults.
        /// </summary>
        private object Resolve(Type type) =>
            _services.TryGetValue(type, out object service) ? service : _services[type] = Stand.In(type, new());

        /// <summary>
        /// The worker keeps no state between attempts that the test relies on; everything lasting
        /// lives in the environment.
        /// </summary>
        public AuthenticationWorker Worker() => new(_apiEnvironment);

        public async Task<long> AddUserAsync()
        {
            // A group without card sign-in, so the worker takes the plain password path.
            var gruppe = new Benutzergruppe { Bezeichnung = "Verwaltung", AnmeldungMitKarte = false };
            var benutzer = new Benutzer
            {
                BenutzerName = UserName,
                NameKurz = "AN",
                Benutzergruppe = gruppe,
                Abmeldezeit = 30,
                Salt = "",
                TokenSalt = "token-salt-of-anna"
            };
            // Hashed with the same hasher type that is registered as IPasswordHasher<Benutzer>, so
            // the worker's verification can succeed.
            benutzer.Passwort = new PasswordHasher<Benutzer>().HashPassword(benutzer, RightPassword);
            _db.Add(benutzer);
            await _db.SaveChangesAsync();
            // Detached after saving, so the worker loads the user from the database instead of
            // getting this tracked instance.
            _db.ChangeTracker.Clear();
            return benutzer.Id;
        }

        public async Task<Benutzer> ReloadUserAsync()
        {
            _db.ChangeTracker.Clear();
            // SingleAsync requires exactly one user with this name; no tracking keeps later reads
            // fresh.
            return await _db.Benutzer.AsNoTracking().SingleAsync(b => b.BenutzerName == UserName);
        }

        public void Dispose()
        {
            // The context is disposed before the connection it uses.
            _db.Dispose();
            _connection.Dispose();
        }
    }

    /// <summary>
    /// Interface stand-in: a call runs the handler named by the method, otherwise does nothing and
    /// returns the default value (a completed task for async members).
    /// </summary>
    public class Stand : DispatchProxy
    {
        /// <summary>
        /// Keyed only by method name, so overloads share one handler; the arguments arrive as an
        /// array.
        /// </summary>
        private Dictionary<string, Func<object[], object>> _handlers = new();
        private Func<Type, object> _resolveGeneric;

        public static T In<T>(Dictionary<string, Func<object[], object>> handlers, Func<Type, object> resolveGeneric = null) =>
            (T)In(typeof(T), handlers, resolveGeneric);

        /// <summary>
        /// DispatchProxy.Create makes an object of a generated type that derives from Stand and
        /// implements type; the handler table and resolver are set on it afterwards.
        /// </summary>
        public static object In(Type type, Dictionary<string, Func<object[], object>> handlers, Func<Type, object> resolveGeneric = null)
        {
            var proxy = (Stand)DispatchProxy.Create(type, typeof(Stand));
            proxy._handlers = handlers;
            proxy._resolveGeneric = resolveGeneric;
            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // A generic ResolveService<T> call is routed to the resolver with T, ahead of any name
            // handler.
            if (targetMethod!.Name == "ResolveService" && targetMethod.IsGenericMethod && _resolveGeneric != null)
            {
                return _resolveGeneric(targetMethod.GetGenericArguments()[0]);
            }

            if (_handlers.TryGetValue(targetMethod.Name, out var handler))
            {
                // A handler always gets an array, empty when the call had no arguments.
                return handler(args ?? []);
            }

            // Without a handler, the result is a default shaped by the return type.
            Type returnType = targetMethod.ReturnType;
            if (returnType == typeof(void)) return null;
            if (returnType == typeof(Task)) return Task.CompletedTask;
            if (returnType == typeof(ValueTask)) return ValueTask.CompletedTask;
            // For Task<T>, Task.FromResult<T> is called through reflection with default(T); for
            // example, Task<long> completes with 0 and Task<string> with null.
            if (returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>))
            {
                Type resultType = returnType.GetGenericArguments()[0];
                return typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(resultType)
                    .Invoke(null, [resultType.IsValueType ? Activator.CreateInstance(resultType) : null]);
            }

            // Other value types (ValueTask<T> among them) get their default instance; reference
            // types get null.
            return returnType.IsValueType ? Activator.CreateInstance(returnType) : null;
        }
    }
}
