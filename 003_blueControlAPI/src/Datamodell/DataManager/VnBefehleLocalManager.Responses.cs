using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit;
using blueControlAPI.WhComm.Common;
using static blueControlAPI.WhComm.Events.TapEvents;
using static blueControlAPI.WhComm.Events.TapEvents.Types;
using blueControlAPI.Worker;
using blueControlAPI.Worker.Berechtigungen;
using Microsoft.AspNetCore.Routing;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Datamodell.DataManager;
public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
{
    #region Response handling
    /// <summary>
    /// Speichert die Antwort einer lokalen VnTransaktion. 
    /// Sollte es mehr als eine Antwort pro Transaktion geben, wird jede Antwort gespeichert.
    /// </summary>
    /// <param name="vnResponse">Antwort vom WH-System der lokalen Transaktion</param>
    public async Task<Tuerkomponente?> StoreResponseAsync(RVnTransactLocal vnResponse)
    {
        var vnBefehl = await UnfilteredEntityQueryBase
            .Include(vb => vb.Transaktionen)
            .Include(vb => vb.Tuerkomponente)
            .FirstOrDefaultAsync(vb => vb.TransactionId == vnResponse.Details.TransactionId);

        // Answers for unknown transaction ids are logged and ignored; null tells the caller that
        // no door component is affected.
        if (vnBefehl is null)
        {
            LogResponseForUnknownLocalCommand(Logger, vnResponse.IdMedium, vnResponse.Details.TransactionId);
            return null;
        }

        var identmedium = await ApiEnvironment.ResolveService<ISchliessmedienManager>()
            .GetByWhSchliessmediumIdAsync((int)vnResponse.IdMedium);


        // A response from an unknown medium is only logged; no response or transaction change is
        // stored, but the door component is still returned to the caller.
        if (identmedium is null)
        {
			LogResponseLocalCommandFromUnknownTransponder(vnResponse.IdMedium, vnResponse.Details.TransactionId, (uint)vnBefehl.Tuerkomponente.KomponentenId, vnResponse.Details.ResultCase.ToString());
			return vnBefehl.Tuerkomponente;
        }



        var existingVnBefehlIdentmedium = await DbContext.VnBefehlLocalIdentmedien
            .FirstOrDefaultAsync(vbi => vbi.VnBefehlLocalId == vnBefehl.Id && vbi.IdentmediumId == identmedium.Id);

        // Changes are only tracked here; the single SaveChangesAsync after it persists the
        // response, command and transactions together.
        await StoreResponseAsync(vnResponse.Details, vnBefehl, identmedium, existingVnBefehlIdentmedium);
        await ApiEnvironment.DbContext.SaveChangesAsync(ApiEnvironment.GetUser());



        await ApiEnvironment.ResolveService<IAenderungenWorker>()
            .SendTransactionStatusChangedAsync();
        return vnBefehl.Tuerkomponente;
    }

    /// <summary>
    /// Speichert die Antworten der lokalen VN-Transaktion. 
    /// Sollte es mehr als eine Antwort pro Transaktion geben, wird jede Antwort gespeichert.
    /// </summary>
    /// <param name="identmedium">Datenbankentität des Identmediums</param>
    /// <param name="responses">Antworten vom WH-System der lokalen Transaktionen des Identmediums</param>
    public async Task StoreTransponderResponsesAsync(Schliessmedium identmedium, IReadOnlyCollection<(LocalRVnTransaction localRVnTransaction, VnBefehlLocal vnBefehl, VnBefehlLocalIdentmedium vnBefehlLocalIdentmedium)> responses)
    {
        foreach (var (localRVnTransaction, vnBefehl, vnBefehlLocalIdentmedium) in responses)
        {
            await StoreResponseAsync(localRVnTransaction, vnBefehl, identmedium, vnBefehlLocalIdentmedium);
        }

        // All responses of the medium are tracked first and saved in one SaveChangesAsync,
        // followed by a single change notification.
        await ApiEnvironment.DbContext.SaveChangesAsync(ApiEnvironment.GetUser());

        await ApiEnvironment.ResolveService<IAenderungenWorker>()
            .SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Speichert die Antwort(en) der lokalen VN-Transaktion. 
    /// Sollte es mehr als eine Antwort pro Transaktion geben, wird jede Antwort gespeichert.
    /// </summary>
    /// <param name="vnResponse">Antwort vom WH-System der lokalen Transaktion</param>
    /// <param name="vnBefehl">Datenbankentität des lokalen Befehls</param>
    /// <param name="identmedium">Datenbankentität des Identmediums</param>
    /// <param name="existingVnBefehlIdentmedium">Bereits vorhandene Antwort eines Identmediums, sollte nur eine Antwort pro Command-Response existieren, wird alles überschrieben</param>
	private async Task<VnBefehlLocalIdentmedium> StoreResponseAsync(LocalRVnTransaction vnResponse, VnBefehlLocal vnBefehl, Schliessmedium identmedium, VnBefehlLocalIdentmedium? existingVnBefehlIdentmedium)
    {
        // The transactions must be loaded because every result case below rewrites their status.
        await DbContext.EnsureCollectionLoadedAsync(vnBefehl, vb => vb.Transaktionen);

        var tuerkomponenten = new List<Tuerkomponente>();
        var executionTime = vnResponse.ExecutionTime.ToDateTimeUtc();
        VnBefehlLocalIdentmedium identmediumResponse;

        switch (vnResponse)
        {

            case { SuccessResultData: not null }:

                // The status must be read before StoreBasicResponse overwrites CommandStatus with
                // Erfolgreich, because the alarm handling decides on the status the command had
                // before this response.
                var vorherigerStatus = vnBefehl.CommandStatus;
                identmediumResponse = StoreBasicResponse(vnBefehl, identmedium, existingVnBefehlIdentmedium, VnBefehlStatus.Erfolgreich, vnResponse.ExecutionTime);
                try
                {
                    identmediumResponse.ResponseData = vnBefehl.Command.GetCmdCode().ConvertToRespData(
                        vnResponse.SuccessResultData.Span,
                        out var tailBytes
                    );

                    // ConvertToRespData reports in tailBytes where parsing stopped; trailing bytes
                    // that are all zero count as padding and are not logged, only a non-zero tail
                    // is reported as an overlong response.
                    if (vnResponse.SuccessResultData.Span[tailBytes..].ContainsAnyExcept(Convert.ToByte(0)))
                    {
                        LogTooLongResponseLocalCommand((uint)identmedium.LanbeNex, vnResponse.TransactionId, vnBefehl.Command.GetCmdCode(), vnResponse.SuccessResultData.ToByteArray());
                    }

                }
                catch (ConvertErrorInStructHelper cex)
                {
                    LogUnparsableResponseLocalCommand(
                        cex,
                        (uint)identmedium.LanbeNex,
                        vnResponse.TransactionId,
                        vnBefehl.Command.GetCmdCode(),
                        vnResponse.SuccessResultData.ToByteArray()
                        );
                }

                // Runs before the transaction loop so that transactions taken over from expired
                // alarms are closed together with the command's own transactions.
                await HandleNowPointlessAlarmsAsync(vnBefehl, vorherigerStatus);

                foreach (Transaktion transaktion in vnBefehl.Transaktionen)
                {
                    transaktion.Zeitpunktabschluss = executionTime;
                    transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                    transaktion.Fehlercode = 0;
                    transaktion.Fehlertext = null;

                    await DbContext.EnsureReferenceLoadedAsync(transaktion, t => t.Aktor);
                    if (transaktion.Aktor is not null)
                    {
                        await DbContext.EnsureReferenceLoadedAsync(transaktion.Aktor, a => a.Tuerkomponente);

                        // A transaction only moves its door component's upload time forward: if
                        // Letzterupload is already at or after the execution time, the component
                        // is neither changed nor passed to the worker, so an older response cannot
                        // roll the timestamp back. A null Letzterupload is not skipped and is set
                        // to the execution time.
                        if (transaktion.Aktor.Tuerkomponente.Letzterupload >= executionTime)
                        {
                            continue;
                        }

                        transaktion.Aktor.Tuerkomponente.Letzterupload = executionTime;
                        tuerkomponenten.Add(transaktion.Aktor.Tuerkomponente);
                    }
                }
                break;
            case { NullableExecutionErrorCode: uint errorCode }:
            {
                identmediumResponse = StoreBasicResponse(vnBefehl, identmedium, existingVnBefehlIdentmedium, VnBefehlStatus.Fehler, vnResponse.ExecutionTime);
                identmediumResponse.ErrorResponseCode = errorCode;
                identmediumResponse.ErrorResponseText = vnResponse.ErrorText;
                foreach (Transaktion transaktion in vnBefehl.Transaktionen)
                {
                    transaktion.Zeitpunktabschluss = executionTime;
                    transaktion.Transaktionsstatus = TransaktionsStatus.LokaleBefehleFehler;
                    transaktion.Fehlercode = errorCode;
                    transaktion.Fehlertext = vnResponse.ErrorText;
                }
                break;
            }
            case { NullableInternalErrorCode: uint errorCode }:
            {
                identmediumResponse = StoreBasicResponse(vnBefehl, identmedium, existingVnBefehlIdentmedium, VnBefehlStatus.Fehler, vnResponse.ExecutionTime);
                identmediumResponse.ErrorResponseCode = errorCode;
                identmediumResponse.ErrorResponseText = vnResponse.ErrorText;
                foreach (Transaktion transaktion in vnBefehl.Transaktionen)
                {
                    transaktion.Zeitpunktabschluss = executionTime;
                    transaktion.Transaktionsstatus = TransaktionsStatus.LokaleBefehleFehler;
                    transaktion.Fehlercode = errorCode;
                    transaktion.Fehlertext = vnResponse.ErrorText;
                }
                break;
            }
            default:
            {
                LogUnknownResponseForLocalCommand((uint)identmedium.LanbeNex, vnResponse.TransactionId, vnResponse.ResultCase.ToString());
                identmediumResponse = StoreBasicResponse(vnBefehl, identmedium, existingVnBefehlIdentmedium, VnBefehlStatus.Fehler, vnResponse.ExecutionTime);
                // uint.MaxValue marks a result case this code does not handle, distinct from codes
                // reported by the device.
                identmediumResponse.ErrorResponseCode = uint.MaxValue;
                identmediumResponse.ErrorResponseText = $"Unhandled result case: {vnResponse.ResultCase}";
                foreach (Transaktion transaktion in vnBefehl.Transaktionen)
                {
                    transaktion.Zeitpunktabschluss = executionTime;
                    transaktion.Transaktionsstatus = TransaktionsStatus.LokaleBefehleFehler;
                    transaktion.Fehlercode = uint.MaxValue;
                    transaktion.Fehlertext = $"Unhandled result case: {vnResponse.ResultCase}";
                }
                break;
            }
        }

        // Speichern
        if (existingVnBefehlIdentmedium is null)
        {
            // A new row is added only when no response from this medium existed; otherwise the
            // existing tracked row is updated.
            await ApiEnvironment.DbContext.VnBefehlLocalIdentmedien.AddAsync(identmediumResponse);
        }
        else
        {
            ApiEnvironment.DbContext.VnBefehlLocalIdentmedien.Update(identmediumResponse);
        }
        EntityDbSet.Update(vnBefehl);
        DbContext.Transaktionen.UpdateRange(vnBefehl.Transaktionen);

        // Transaktions-Worker, der zuständig für die Weiterverarbeitung von Transaktionen ist.
        await new TransaktionenWorker(ApiEnvironment)
            .VerarbeiteTransaktionenAsync(vnBefehl.Transaktionen, tuerkomponenten, TransaktionsTransport.MediumLokaleBefehle);

        // Berechtigungen für dieses Medium entsprechend updaten
        if (vnBefehl.Command is CmdData setLockBitCmdData)
        {
            // A successful response leaves the medium locked for this door component; any error
            // result records it as released.
            var status = vnResponse.ResultCase == LocalRVnTransaction.ResultOneofCase.SuccessResultData
                ? BerechtigungsSperrStatus.Gesperrt
                : BerechtigungsSperrStatus.NichtGesperrt;
            await BerechtigungenZuordnenWorker.UpdateSperrstatusAsync(ApiEnvironment, vnBefehl.Tuerkomponente, setLockBitCmdData.AccessMediumId, status);
        }

        return identmediumResponse;
    }

    /// <summary>
    /// Versucht veraltete Alarme zu quittieren aufgrund abgelaufener Befehle,
    /// in der Annahme, dass der Befehl doch beim Medium angekommen ist.
    /// </summary>
    private async Task HandleNowPointlessAlarmsAsync(VnBefehlLocal vnBefehl, VnBefehlStatus previousCommandStatus)
    {
        // Wer weiß, wie weit die Uhren auseinanderlaufen,
        // sollte dieser Fall eintreten, wird er hiermit ausgeschlossen.
        var now = ApiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
        // Alarm handling only runs once the command is past ValidUntil or already had a final
        // status (Erfolgreich, Fehler or Abgelaufen); a command still valid and pending returns
        // early, since no expiry alarm can exist for it yet.
        if (vnBefehl.ValidUntil > now && previousCommandStatus
            is
            not VnBefehlStatus.Erfolgreich
            and
            not VnBefehlStatus.Fehler
            and
            not VnBefehlStatus.Abgelaufen
            )
        {
            return;
        }

        var alarmeManager = ApiEnvironment.ResolveService<IAlarmeManager>();
        var alarme = await alarmeManager.GetAlarmeAsync(
            [Alarmtypen.LocalVnCommandExpired],
            vnBefehl.TuerkomponenteId,
            vnBefehl.Id,
            null);

        if (alarme.Count < 1)
        {
            return;
        }

        var unquittierteAlarme = alarme.Where(a => !a.BenutzerAlarmQuittiertId.HasValue).ToList();

        // Only alarms without a quitting user are acknowledged, but transaction ids are then read
        // from all found alarms, acknowledged ones included.
        await alarmeManager.AlarmQuittierungAsync(unquittierteAlarme);

        HashSet<long> transaktionsIds = [];

        // AlarmZusatzInfo holds comma separated transaction ids, e.g. "12, 15,,x" yields 12 and
        // 15; empty and non-numeric parts are skipped and duplicates collapse in the HashSet.
        foreach (var zusatzInfo in alarme.Select(a => a.AlarmZusatzInfo).WhereNotNull())
        {
            foreach (var part in zusatzInfo.AsSpan().Split(','))
            {
                var trimmed = zusatzInfo.AsSpan()[part].Trim();

                if (!trimmed.IsEmpty && long.TryParse(trimmed, out var transaktionsId))
                {
                    transaktionsIds.Add(transaktionsId);
                }
            }
        }

        // Transactions already attached to this command are dropped from the set, so a transaction
        // is never added twice to vnBefehl.Transaktionen.
        transaktionsIds.RemoveWhere(transaktionsId =>
            vnBefehl.Transaktionen.Exists(t => t.Id == transaktionsId));

        if (transaktionsIds.Count > 0)
        {
            var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
            var parsedTransaktionen = await transaktionenManager.GetByIdsAsync(transaktionsIds);

            foreach (var transaktion in parsedTransaktionen.Values)
            {
                // Only open transactions not yet bound to any local command are taken over;
                // transactions bound elsewhere or already closed stay untouched.
                if (transaktion is { Transaktionsstatus: TransaktionsStatus.Offen, VnBefehlLocal: null }
                    && !(transaktion.VnBefehlLocalId is not null))
                {
                    transaktion.Transport = TransaktionsTransport.MediumLokaleBefehle;
                    transaktion.Transaktionsstatus = TransaktionsStatus.FreigegebenLokaleBefehle;
                    transaktion.VnBefehlLocal = vnBefehl;
                    transaktion.VnBefehlLocalId = vnBefehl.Id;
                    // Adding to the loaded collection makes the later UpdateRange and
                    // TransaktionenWorker call in StoreResponseAsync also cover these taken-over
                    // transactions.
                    vnBefehl.Transaktionen.Add(transaktion);
                    ApiEnvironment.DbContext.Transaktionen.Update(transaktion);
                }
            }
        }
    }

    /// <summary>
    /// Sets the command status and reuses the existing response row if there is one, so a later
    /// response for the same medium overwrites the earlier one instead of adding a second row.
    /// </summary>
    private static VnBefehlLocalIdentmedium StoreBasicResponse(VnBefehlLocal vnBefehl, Schliessmedium identmedium,
        VnBefehlLocalIdentmedium? existingIdentmediumResponse, VnBefehlStatus commandStatus, Google.Protobuf.WellKnownTypes.Timestamp executionTime)
    {
        vnBefehl.CommandStatus = commandStatus;

        var identmediumResponse = existingIdentmediumResponse ?? new VnBefehlLocalIdentmedium
        {
            VnBefehlLocalId = vnBefehl.Id,
            VnBefehlLocal = vnBefehl,
            IdentmediumId = identmedium.Id,
            Identmedium = identmedium
        };
        identmediumResponse.ExecutionTime = executionTime.ToDateTimeUtc();
        return identmediumResponse;
    }
    #endregion

    #region Base
    /// <summary>
    /// Prüft, ob lokale Kommandos an den über die Türkomponente gegebenen Netzwerkknoten gesendet werden können.
    /// </summary>
    /// <exception cref="VnLocalTooManyCommandsForDoorDomponent"></exception>
	protected override async Task CheckEntityBeforeAddingAsync(VnBefehlLocal entity)
	{
		// Only commands whose ValidUntil lies in the future count towards the limit, so expired
		// commands without a response free their slot without being deleted.
		var now = _timeProvider.GetUtcNow().UtcDateTime;
		// Die Annahme, dass es im Netzwerkknoten nur 20 Instanzen von lokalen Kommandos gleichzeitig geben kann.
		// Gib es mehr als 20 wird geprüft, ob welche nach dem Zeitpunkt des value-until, ohne Antwort abgelaufen sind.
		if (await EntityDbSet.CountAsync(vb => vb.TuerkomponenteId == entity.TuerkomponenteId  &&  vb.ValidUntil > now) >= 20)
		    throw new VnLocalTooManyCommandsForDoorDomponent();
	}

    /// <summary>
    /// Prüft, ob lokale Kommandos an den über die Türkomponente gegebenen Netzwerkknoten gesendet werden können.
    /// </summary>
    /// <exception cref="VnLocalTooManyCommandsForDoorDomponent"></exception>
    protected override async Task CheckEntityBeforeAddingRangeAsync(IReadOnlyList<VnBefehlLocal> entityList)
	{
		var now = _timeProvider.GetUtcNow().UtcDateTime;
		// The check for all components runs before anything is added, so a batch is either
		// accepted as a whole or rejected.
		foreach (var (tuerkomponenteId, count) in entityList.CountBy(vb => vb.TuerkomponenteId))
		{
			// Each door component in the batch is checked with its existing valid commands plus
			// the new ones; e.g. 18 valid plus 3 new gives 21 and the whole batch is rejected.
			// Here the limit allows exactly 20, matching the single-add check.
			if (await EntityDbSet.CountAsync(vb => vb.TuerkomponenteId == tuerkomponenteId && vb.ValidUntil > now) + count > 20)
				throw new VnLocalTooManyCommandsForDoorDomponent();
		}
	}

    /// <summary>
    /// Nach <see cref="BaseDataManager"/> AddAsync werden ein paar Aktionen durchgeführt.
    /// </summary>
    /// <param name="entity">entity of the new added item</param>
    /// <param name="principal">principal of the user user making the call</param>
    protected override async Task AfterAddingAsync(VnBefehlLocal entity, IBlueControlPrincipal principal)
	{
		// Änderungen senden, damit, wenn es eine Antwort gibt, diese im Client vollständig angezeigt wird.
		await ApiEnvironment.ResolveService<IAenderungenWorker>()
			.SendTransactionStatusChangedAsync();
        await IdentmedienLadenAsync(entity);
        await TapsAktualisierenAsync(entity);
	}

    /// <inheritdoc cref="AfterAddingAsync(VnBefehlLocal, IBlueControlPrincipal)"/>
    /// <param name="entityList">List of entities of the new added items</param>
	protected override async Task AfterAddingRangeAsync(IReadOnlyList<VnBefehlLocal> entityList, IBlueControlPrincipal principal)
	{
		// Änderungen senden, damit, wenn es eine Antwort gibt, diese im Client vollständig angezeigt wird.
		await ApiEnvironment.ResolveService<IAenderungenWorker>()
			.SendTransactionStatusChangedAsync();
        await IdentmedienLadenAsync(entityList);
        await TapsAktualisierenAsync(entityList);
    }

    /// <summary>
    /// Vor <see cref="BaseDataManager"/> UpdateAsync werden ein paar Aktionen durchgeführt.
    /// </summary>
    /// <param name="entity">entity of the from the request querried item with the values, that should be changed.</param>
    /// <param name="entityDb">entity of the item loaded from the database</param>
    /// <param name="specialFlag">am SPS used this flag.</param>
    /// <param name="principal">principal of the user user making the call</param>
    protected override async Task CheckEntityBeforeUpdateAsync(VnBefehlLocalDTO entity, VnBefehlLocal entityDb, bool specialFlag, IBlueControlPrincipal principal)
	{
        await IdentmedienLadenAsync(entityDb);
    }

    /// <inheritdoc cref="CheckEntityBeforeUpdateAsync(VnBefehlLocalDTO, VnBefehlLocal, bool, IBlueControlPrincipal)"/>
    /// <param name="entity">entity of the from the request querried item with the values, that should be changed.</param>
    protected override async Task CheckEntityBeforeUpdateAsync(VnBefehlLocal entity, VnBefehlLocal entityDb, bool specialFlag, IBlueControlPrincipal principal)
	{
        await IdentmedienLadenAsync(entityDb);
    }
    #endregion
}
