/*
 * Declares key storage access keyed by anlagennummer: checking an anlage's keys, adding them when
 * needed, adding explicit Kryptokey lists and exporting service keys under a password.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.WhComm.KeyStorage;

namespace blueControlAPI.Interface.Worker;

public interface ICommKeyStorageWorker
{
    /// <summary>
    /// All four methods accept an optional CancellationToken that defaults to none.
    /// </summary>
    Task<CheckAnlageKeysResponse> CheckAnlageKeysAsync(string anlagennummer, CancellationToken cancellationToken = default);

    Task AddAnlagenKeysIfNeededAsync(string anlagennummer, CancellationToken cancellationToken = default);

    /// <summary>
    /// Fügt eine Liste von Schließkennung in den Schlüsselspeicher hinzu
    /// </summary>
    Task AddKeysAsync(IEnumerable<Kryptokey> keys, string anlagennummer, CancellationToken cancellationToken = default);

    /// <returns>FileLocalID des Exportes</returns>
    Task<string> ExportServiceKeysAsync(string password, string version, string anlagennummer, CancellationToken cancellationToken = default);
}
