/*
 * Forwards key-storage requests for one anlagennummer to a gRPC key storage client, with a
 * single-slot async semaphore letting only one client call run at a time. The check, add and
 * export methods each build a request, take the lock, call the client and turn an error in the
 * reply into an exception. AddAnlagenKeysIfNeededAsync runs a check first and fetches keys from
 * the key manager only when the check answers UpdateRequired.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker.CommClient;
using blueControlAPI.WhComm.KeyStorage;
using static blueControlAPI.WhComm.KeyStorage.KeyStorage;
using Microsoft.Extensions.Logging;
using Microsoft.VisualStudio.Threading;


namespace blueControlAPI.Worker.Comm;

public sealed class CommKeyStorageWorker : ICommKeyStorageWorker, IDisposable
{
    private IApiEnvironment _apiEnvironment;
    private readonly KeyStorageClient _keyStorageClient;
    /// <summary>
    /// With a count of one this works as a mutex around the client, and it is not reentrant: code
    /// holding it must not call another method that enters it.
    /// </summary>
    private readonly AsyncSemaphore _keyStorageClientLock;

    public CommKeyStorageWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _keyStorageClient = _apiEnvironment.ResolveService<KeyStorageClient>();
        _keyStorageClientLock = new AsyncSemaphore(initialCount: 1);
    }

    /// <summary>
    /// Never throws on a failed check. Any exception, including an error in the reply or a
    /// cancellation, is logged and returned as UpdateRequired, so a failure looks the same as
    /// outdated keys.
    /// </summary>
    public async Task<CheckAnlageKeysResponse> CheckAnlageKeysAsync(string anlagennummer, CancellationToken cancellationToken = default)
    {
        try
        {
            var reply = await RequestCheckAnlageKeysAsync(anlagennummer, cancellationToken);
            reply.Error.ThrowIfError();
            return reply.Response;
        }
        catch (Exception ex)
        {
            _apiEnvironment.Log.LogError(ex, "Failed to fetch CheckAnlagenKeys");
            return CheckAnlageKeysResponse.UpdateRequired;
        }
    }

    /// <summary>
    /// Returns the raw reply without checking its error, leaving that to callers. The lock is
    /// released when this method returns, before the caller acts on the reply.
    /// </summary>
    private async Task<CheckAnlageKeysResponseOrError> RequestCheckAnlageKeysAsync(
        string anlagennummer,
        CancellationToken cancellationToken = default)
    {
        using var l = await _keyStorageClientLock.EnterAsync(cancellationToken);
      
        var request = new CheckAnlageKeysRequest()
        {
            Anlage = anlagennummer,
        };

        return await _keyStorageClient.CheckAnlageKeysAsync(request, cancellationToken: cancellationToken);
    }

    public async Task AddAnlagenKeysIfNeededAsync(string anlagennummer, CancellationToken cancellationToken = default)
    {
        // Unlike CheckAnlageKeysAsync, a failed check throws here rather than being treated as
        // UpdateRequired.
        var keyCheckReponse = await RequestCheckAnlageKeysAsync(anlagennummer, cancellationToken);
        keyCheckReponse.Error.ThrowIfError();

        if (keyCheckReponse.Response == CheckAnlageKeysResponse.UpdateRequired)
        {
            var kryptokeyManager = _apiEnvironment.ResolveService<IKryptokeysManager>();
            var keys = await kryptokeyManager.GetKeysAsync();

            // AddKeysAsync can enter the lock because the check released it on return; calling it
            // while the lock was still held would wait forever.
            await AddKeysAsync(keys, anlagennummer, cancellationToken);
        }
    }

    public async Task AddKeysAsync(
        IEnumerable<Kryptokey> keys,
        string anlagennummer,
        CancellationToken cancellationToken = default)
    {
        // The request is built before the lock is taken, so converting keys does not block other
        // callers. A key whose KeyId the KeyNo conversion rejects with ArgumentException is
        // skipped with a warning. If every key is skipped, an empty request is still sent.
        var request = new AddKeysRequest();
        foreach (var key in keys)
        {
            try
            {
                var keyNo = key.KeyId.FromOriginalName<KeyNo>();
                request.Keys.Add(new KeyData()
                {
                    AnlagenNummer = anlagennummer,
                    Version = key.Version,
                    Key = key.Key,
                    No = keyNo,
                    Type = KeyType.Service,
                    // Type is not relevant for now
                });
            }
            catch (ArgumentException)
            {
                // Key unknown to mpserver
                _apiEnvironment.Log.LogWarning("Key {keyId} of anlage {anlagennummer} is unknown in CommService KeyNo", key.KeyId, anlagennummer);
                continue;
            }
        }

        using var l = await _keyStorageClientLock.EnterAsync(cancellationToken);

        // Failures are logged with the anlagennummer and rethrown unchanged.
        try
        {
            _apiEnvironment.Log.LogInformation("Adding Keys of anlage {anlagennummer} to CommService", anlagennummer);
            var reply = await _keyStorageClient.AddKeysAsync(request, cancellationToken: cancellationToken);
            reply.Error.ThrowIfError();
        }
        catch (Exception ex)
        {
            _apiEnvironment.Log.LogError(ex, "Failed to transmit keys for anlage {anlagennummer} to CommService", anlagennummer);
            throw;
        }
    }

    public async Task<string> ExportServiceKeysAsync(
       string password,
       string version,
       string anlagennummer,
       CancellationToken cancellationToken = default)
    {
        // The password is sent as Secret and is not logged. The result is the JsonData string from
        // the reply.
        var request = new ExportServiceKeysRequest()
        {
            Anlage = anlagennummer,
            Secret = password,
            VersionVs = version,
        };
        using var l = await _keyStorageClientLock.EnterAsync(cancellationToken);

        try
        {
            _apiEnvironment.Log.LogInformation("Exporting service keys of anlage {anlagennummer}", anlagennummer);
            var reply = await _keyStorageClient.ExportServiceKeysAsync(request, cancellationToken: cancellationToken);

            reply.Error.ThrowIfError();
            return reply.Response.JsonData;
        }
        catch (Exception ex)
        {
            _apiEnvironment.Log.LogError(ex, "Failed to export service keys for anlage {anlagennummer}", anlagennummer);
            throw;
        }
    }

    public void Dispose()
    {
        _keyStorageClientLock.Dispose();
    }
}
