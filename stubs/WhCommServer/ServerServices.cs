// Stand-in of the communication server (stubs/WhCommServer, see README): the services about the server itself (health,
// version, battery table, key storage, monitoring, simulator, update bundles).
using System.Collections.Concurrent;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using blueControlAPI.WhComm.BlueUpdate;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Health;
using blueControlAPI.WhComm.Info;
using blueControlAPI.WhComm.KeyStorage;
using blueControlAPI.WhComm.Monitoring;
using blueControlAPI.WhComm.Simulator;
using Grpc.Core;

namespace WhCommServer;

/// <summary>
/// The keys the API handed over (AddKeys), by site number and key number; the server holds no others.
/// </summary>
public sealed class KeyStore
{
    public ConcurrentDictionary<string, ConcurrentDictionary<KeyNo, KeyData>> Sites { get; } = new();
}

/// <summary>
/// Serving while the server holds keys, else not serving (the API reads that as "does not contain crypto keys").
/// </summary>
public sealed class HealthService(KeyStore keys) : Health.HealthBase
{
    public override Task<HealthCheckResponse> Check(HealthCheckRequest request, ServerCallContext context) =>
        Task.FromResult(new HealthCheckResponse
        {
            Status = keys.Sites.IsEmpty
                ? HealthCheckResponse.Types.ServingStatus.NotServing
                : HealthCheckResponse.Types.ServingStatus.Serving
        });
}

/// <summary>
/// The stand-in's own version and build. The battery table is the maker's data, which the stand-in does not hold: it
/// is empty.
/// </summary>
public sealed class InfoService : Info.InfoBase
{
    private static readonly Assembly Server = typeof(InfoService).Assembly;

    public override Task<VersionInfoResponse> GetVersionInfo(VersionInfoRequest request, ServerCallContext context) =>
        Task.FromResult(new VersionInfoResponse
        {
            Version = Server.GetCustomAttribute<AssemblyInformationalVersionAttribute>()!.InformationalVersion,
            VersionCore = Server.GetName().Version!.ToString(3),
        });

    public override Task<BuildInfoResponse> GetBuildInfo(BuildInfoRequest request, ServerCallContext context) =>
        Task.FromResult(new BuildInfoResponse { BuildDatetime = File.GetLastWriteTimeUtc(Server.Location).ToString("O") });

    public override Task<BatteryTableResponse> GetBatteryTable(BatteryTableRequest request, ServerCallContext context) =>
        Task.FromResult(new BatteryTableResponse());
}

/// <summary>
/// Keeps the keys the API sends, tells whether a site's keys are there, and exports a site's service keys, each
/// encrypted (AES-GCM) with a key derived from the secret the request names (PBKDF2-SHA256, the salt in the export).
/// </summary>
public sealed class KeyStorageService(KeyStore keys) : KeyStorage.KeyStorageBase
{
    public override Task<CheckAnlageKeysResponseOrError> CheckAnlageKeys(CheckAnlageKeysRequest request, ServerCallContext context) =>
        Task.FromResult(new CheckAnlageKeysResponseOrError
        {
            Response = keys.Sites.ContainsKey(request.Anlage) ? CheckAnlageKeysResponse.Checked : CheckAnlageKeysResponse.UpdateRequired
        });

    public override Task<OkResponseOrError> AddKeys(AddKeysRequest request, ServerCallContext context)
    {
        foreach (var key in request.Keys)
            keys.Sites.GetOrAdd(key.AnlagenNummer, _ => new())[key.No] = key;
        return Task.FromResult(new OkResponseOrError { Response = new() });
    }

    public override Task<ExportServiceKeysResponseOrError> ExportServiceKeys(ExportServiceKeysRequest request, ServerCallContext context)
    {
        if (!keys.Sites.TryGetValue(request.Anlage, out var site))
            return Task.FromResult(new ExportServiceKeysResponseOrError
            {
                Error = new ErrorResponse
                {
                    Message = $"No keys for site {request.Anlage}",
                    NoKeysForAnlageError = new NoKeysForAnlageError { Anlagennummer = request.Anlage }
                }
            });

        var salt = RandomNumberGenerator.GetBytes(16);
        using var aes = new AesGcm(Rfc2898DeriveBytes.Pbkdf2(request.Secret, salt, 100_000, HashAlgorithmName.SHA256, 32), 16);
        var serviceKeys = site.Values.Where(key => key.No.ToString().EndsWith("ServiceKey")).OrderBy(key => key.No).Select(key =>
        {
            var nonce = RandomNumberGenerator.GetBytes(12);
            var plain = Encoding.UTF8.GetBytes(key.Key);
            var cipher = new byte[plain.Length];
            var tag = new byte[16];
            aes.Encrypt(nonce, plain, cipher, tag);
            return new { No = key.No.ToString(), key.Version, Key = Convert.ToBase64String([.. nonce, .. cipher, .. tag]) };
        });
        var json = JsonSerializer.Serialize(new
        {
            Anlage = request.Anlage,
            Version = request.VersionVs,
            Salt = Convert.ToBase64String(salt),
            Keys = serviceKeys.ToList(),
        });
        return Task.FromResult(new ExportServiceKeysResponseOrError { Response = new ExportServiceKeysResponse { JsonData = json } });
    }
}

/// <summary>
/// Takes the error monitoring and remote logging settings; the stand-in reports to no such service.
/// </summary>
public sealed class MonitoringService : Monitoring.MonitoringBase
{
    public override Task<OkResponseOrError> ConfigureErrorMonitoring(ConfigureErrorMonitoringRequest request, ServerCallContext context) =>
        Task.FromResult(new OkResponseOrError { Response = new() });

    public override Task<OkResponseOrError> ConfigureRemoteLogging(ConfigureRemoteLoggingRequest request, ServerCallContext context) =>
        Task.FromResult(new OkResponseOrError { Response = new() });
}

/// <summary>
/// The stand-in runs no component simulator: it says so, and the simulator's other calls answer "simulator not active".
/// </summary>
public sealed class SimulatorService : Simulator.SimulatorBase
{
    private static ErrorResponse NotActive => new() { Message = "Simulator not active", SimulatorNotActiveError = new() };

    public override Task<IsSimulatorActiveResponseOrError> IsSimulatorActive(IsSimulatorActiveRequest request, ServerCallContext context) =>
        Task.FromResult(new IsSimulatorActiveResponseOrError { Response = new IsSimulatorActiveResponse() });

    public override Task<ResetResponseOrError> Reset(ResetRequest request, ServerCallContext context) =>
        Task.FromResult(new ResetResponseOrError { Error = NotActive });

    public override Task<GetSimulatedWhuidsResponseOrError> GetSimulatedWhuids(GetSimulatedWhuidsRequest request, ServerCallContext context) =>
        Task.FromResult(new GetSimulatedWhuidsResponseOrError { Error = NotActive });

    public override Task<GetNextAvailableWhuidsResponseOrError> GetNextAvailableWhuids(GetNextAvailableWhuidsRequest request, ServerCallContext context) =>
        Task.FromResult(new GetNextAvailableWhuidsResponseOrError { Error = NotActive });

    public override Task<CreateSimulatedComponentsResponseOrError> CreateSimulatedComponents(CreateSimulatedComponentsRequest request, ServerCallContext context) =>
        Task.FromResult(new CreateSimulatedComponentsResponseOrError { Error = NotActive });
}

/// <summary>
/// An update bundle is in the maker's format, which the stand-in does not know: it unpacks no file from it.
/// </summary>
public sealed class BlueUpdateService : BlueUpdate.BlueUpdateBase
{
    public override Task<UnpackFirmwareUpdateBundleResponseOrError> UnpackFirmwareUpdateBundle(UnpackFirmwareUpdateBundleRequest request, ServerCallContext context) =>
        Task.FromResult(new UnpackFirmwareUpdateBundleResponseOrError { Response = new UnpackFirmwareUpdateBundleResponse() });
}
