using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.Worker;
using blueControlAPI.Worker.Comm;
using static blueControlAPI.WhComm.Bxp.SyncBxpResponse.Types;

namespace blueControlAPI.Interface.Worker;

/// <summary>
/// Moves transaction data between the backend and the programming device in both directions.
/// Progress is reported through awaited callbacks. In FetchTransactionData, every store and notify
/// delegate is nullable, so a caller can omit the kinds of data it does not store.
/// skipProgTransaktionen and skipUpdateTransaktionen let a fetch leave out whole groups. In the
/// update write, mergeNewAndOldUpdates receives the decrypted update response plus the current
/// updates and returns the collection to continue with.
/// </summary>
public interface ICommTransaktionenWorker : ICommBaseWorker
{
    /// <summary> 
    /// Lädt die entschlüsselten Kommandolisten, Türereignisse, Bauteilereignisse und Bauteil-Firmware-Update-Transaktionen vom Programmiergerät.<br/>
    /// </summary>
    /// <param name="storeCmdAndCompDelegate">Methode zum Speichern der entschlüsselten Kommandolisten und Bauteilereignisse</param> 
    /// <param name="storeCmdUpdateDelegate">Methode zum Speichern der entschlüsselten Bauteil-Firmware-Update-Transaktionen</param> 
    Task FetchTransactionData(Benutzer benutzer, string userSessionId, bool skipProgTransaktionen, bool skipUpdateTransaktionen,
                              Func<DecryptCmdAndCompTransCommandResult, Task>? storeCmdAndCompDelegate, Func<DecryptDoorEventsResult.Types.DecryptedData, Task>? storeDoorEventDelegate,
                              Func<DecryptDoorEventsResult.Types.DecryptedData, Task>? notifyReadDoorEventsCompletedDelegate, Func<ReadNotPickedUpDoorEventsResult.Types.Event, Task>? storeComponentEventDelegate,
                              Func<ReadNotPickedUpFrontendEventsResult, Task>? storeFrontendEventDelegate,
                              Func<DecryptComponentUpdateTransactionsResponse, Task>? storeCmdUpdateDelegate,
                              Func<ProgressStep, Task> onUpdateProgress);

    /// <summary>
    /// Verschlüsselt und schreibt die Transaktionsdaten zu den angebundenen Puren Türkomponenten, sowie TE+SLE und hrt.
    /// </summary>
    Task EncryptAndWriteTransaktionViaWhComm(Benutzer benutzer, string userSessionId,
                                             IReadOnlyCollection<PgKomponente> lstComponents, List<CommTuerkomponenteFirmwareupdate> firmwareupdateTuerkomponenten,
                                             Func<ProgressStep, Task> onUpdateProgress);

    /// <summary>
    /// Verschlüsselt und schreibt die Updatetransaktionsdaten zu den angebundenen Puren Türkomponenten, sowie TE+SLE und hrt.
    /// </summary>
    Task EncryptAndWriteUpdateTransaktionViaWhComm(Benutzer benutzer, string userSessionId, 
                                                   IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> componentUpdates, Func<DecryptComponentUpdateTransactionsResponse, IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>, Task<IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>>> mergeNewAndOldUpdates,
                                                   Func<ProgressStep, Task> onUpdateProgress);

}
