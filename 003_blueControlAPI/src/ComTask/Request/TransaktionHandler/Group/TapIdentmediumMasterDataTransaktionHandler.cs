/*
 * Builds one master-data write request per closing medium for a door component. Transactions are
 * grouped by closing medium. For each medium the code loads the medium and its time-related
 * references and merges the new transactions with those in transfer or already transferred up to
 * the newest Aid. The transaction types and kinds then decide which body sections are filled.
 * Access control is added from the door's actors if it is still missing. Each group request
 * carries only the new transactions of its medium, not the merged earlier ones.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Tap;
using blueControlAPI.Worker.MasterData;
using Microsoft.EntityFrameworkCore;
using TransaktionsTyp = blueControlAPI.Helper.GlobalEnums.TransaktionsTyp;
using Body = blueControlAPI.WhComm.Tap.MasterData.Types.Body;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public class TapIdentmediumMasterDataTransaktionHandler : ITapComTaskGroupTransaktionHandler {
    public ushort ExecutionOrder => 3;

    public IEnumerable<TransaktionsTyp> TransaktionsTypen =>
    [
        TransaktionsTyp.DownSchliessmedium, TransaktionsTyp.DownBerechtigungIdentmedium, TransaktionsTyp.DownBerechtigung
    ];


    public async Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeTapSyncRequestForTransaktionenAsync(
        IApiEnvironment apiEnvironment,
        IReadOnlyList<Transaktion> transaktionen, long tuerkomponenteId) {
        var tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

        // A missing door component aborts the whole call before any medium is processed.
        var tuerkomponente = tuerkomponentenManager.GetByIdWithAktorlist(tuerkomponenteId)
                             ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
        var identmedienManager = apiEnvironment.ResolveService<ISchliessmedienManager>();
        var masterDataWorker = new MasterDataWorker(apiEnvironment);
        var transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        // Transactions without a closing medium id are dropped here and are never attached to any
        // group request.
        var transaktionIdentmediumGroup = transaktionen
            .Where(t => t.SchliessmediumId.HasValue)
            .GroupBy(t => t.SchliessmediumId!.Value);
        List<ComTaskGroupSyncRequest> groupRequests = [];
        foreach (var identmediumTransaktionenGroup in transaktionIdentmediumGroup) {
            // A missing medium throws for the whole batch rather than skipping only this group.
            var identmedium = await identmedienManager.GetByIdAsync(identmediumTransaktionenGroup.Key)
                              ?? throw new SchliessmediumNotFoundInDb();
            // Loads the booking interval and the three time profile references onto the medium
            // before the header and body are built from it.
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.AufbuchIntervall);
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Zeitprofilreferenz1);
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Zeitprofilreferenz2);
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Zeitprofilreferenz3);
            var neueSchluesselTransaktionen =
                identmediumTransaktionenGroup.AsReadOnlyCollection();
            // The newest Aid in the group bounds the query for earlier transactions and becomes
            // the body's AufbuchungsId. For example, new transactions with Aid 7 and 9 give 9.
            var aktuelleAId = neueSchluesselTransaktionen.Max(t => t.Aid);
            var transaktionenInUebertragungOrUebertragenQuery =
                transaktionenManager.GetTransaktionenInStatusInUebertragungOrUebertragen(
                    identmedium.Id, aktuelleAId);
            // The merged list is used only for section mapping, so sections changed by
            // transactions still in flight are written again together with the new ones.
            List<Transaktion> alleIdentmediumTransaktionen = await neueSchluesselTransaktionen.ToAsyncEnumerable()
                .Concat(transaktionenInUebertragungOrUebertragenQuery.AsAsyncEnumerable()).ToListAsync();

            var header = await masterDataWorker.GetMasterDataHeaderAsync(identmedium);

            Body body = new() {
                AufbuchungsId = (uint)aktuelleAId
            };


            await MappeTransaktionenInMasterDataAsync(apiEnvironment, alleIdentmediumTransaktionen, body,
                masterDataWorker,
                identmedium, tuerkomponente);
            // Must run after the mapping, because it returns early once the mapping has already
            // set AccessControl.
            await AppendAccessControlIfNecessaryAsync(apiEnvironment, body, tuerkomponente, identmedium);

            var request = new SyncRequest() {
                WriteMasterData = new WriteMasterDataCommand() {
                    MasterData = new MasterData() {
                        Header = header,
                        Body = body,
                        BookingMedium = identmedium.Aufbuchung
                    }
                }
            };

            // Only neueSchluesselTransaktionen is attached, so the earlier transactions merged in
            // above are not tied to this request.
            var groupRequest = new ComTaskGroupSyncRequest(new ComTaskSyncRequest(request), neueSchluesselTransaktionen);
            groupRequests.Add(groupRequest);
        }

        return groupRequests;
    }

    /// <summary>
    /// Adds access control only when the body has none yet and the door is an online component with
    /// access active and a loaded actor list. It is then added if the door is an EMA component and
    /// the medium is EMA-authorised, or if the medium has single authorisations at any of the
    /// door's actors. The database check is skipped when the EMA condition already holds.
    /// </summary>
    private static async Task AppendAccessControlIfNecessaryAsync(IApiEnvironment apiEnvironment,
        Body masterDataBody, Tuerkomponente? doorComponent, Schliessmedium? identificationMedium) {
        if (masterDataBody.AccessControl != null || doorComponent == null || !doorComponent.OnlineKomponente ||
            !doorComponent.ZutrittAktiv || doorComponent.AktorenList == null)
            return;

        var berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();

        // The null-conditional access and the == true comparisons turn a null door or medium into
        // false instead of throwing.
        var identmediumNurEinzelberechtigungAnAktorEinerEmaOderDfg =
            doorComponent?.EmaKomponente == true &&
            identificationMedium?.Emaberechtigt == true;

        if (identmediumNurEinzelberechtigungAnAktorEinerEmaOderDfg || await berechtigungenManager
                .GetIdentmediumEinzelschliessungen(identificationMedium!.Id,
                    doorComponent.AktorenList.Select((AktorDTO a) => a.Id))
                .AnyAsync())
            masterDataBody.AccessControl =
                await new MasterDataWorker(apiEnvironment).GetAccessControlForOnlineKomponenteAsync(doorComponent!,
                    identificationMedium!);
    }

    /// <summary>
    /// Fills body sections from the transaction types and the DownSchliessmedium kinds found in the
    /// list; an empty list leaves the body unchanged. Types and kinds are collected into sets
    /// first, so each section is computed once per medium however many transactions ask for it.
    /// </summary>
    private static async Task MappeTransaktionenInMasterDataAsync(IApiEnvironment apiEnvironment,
        List<Transaktion> schluesselTransaktion, Body body,
        MasterDataWorker masterDataWorker, Schliessmedium identmedium, Tuerkomponente? tuerkomponente) {
        if (schluesselTransaktion.Count < 1)
            return;

        HashSet<TransaktionsTyp> transaktionstypen = [];
        HashSet<DownSchliessmediumTransaktionsArt> downSchliessmediumTransaktionsArten = [];
        foreach (Transaktion transaktion in schluesselTransaktion) {
            transaktionstypen.Add(transaktion.Transaktionstyp);
            if (transaktion.Transaktionstyp is TransaktionsTyp.DownSchliessmedium)
                downSchliessmediumTransaktionsArten.Add((DownSchliessmediumTransaktionsArt)transaktion.TransaktionsArt);
        }

        // A DownSchliessmediumKomplett transaction anywhere in the list marks every kind as
        // changed, so every kind-driven section below is written.
        if (transaktionstypen.Contains(TransaktionsTyp.DownSchliessmediumKomplett)) {
            DownSchliessmediumTransaktionsArt[] arten = Enum.GetValues<DownSchliessmediumTransaktionsArt>();
            downSchliessmediumTransaktionsArten.EnsureCapacity(arten.Length);
            downSchliessmediumTransaktionsArten.UnionWith(arten);
        }

        // Example: one DownSchliessmedium transaction of kind GueltigVon fills
        // Schluesselgueltigkeit here and AccessControl in the next block. A transaction of kind
        // Pin fills only AccessControl.
        if (downSchliessmediumTransaktionsArten.Overlaps([
                DownSchliessmediumTransaktionsArt.GueltigVon, DownSchliessmediumTransaktionsArt.GueltigBis
            ]))
            body.Schluesselgueltigkeit = masterDataWorker.GetSchluesselgueltigkeit(identmedium);
        if (downSchliessmediumTransaktionsArten.Overlaps([
                DownSchliessmediumTransaktionsArt.Pin, DownSchliessmediumTransaktionsArt.Emaberechtigt,
                DownSchliessmediumTransaktionsArt.GueltigVon, DownSchliessmediumTransaktionsArt.GueltigBis,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz1Id,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz2Id,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz3Id,
                DownSchliessmediumTransaktionsArt.Gesperrt
            ]))
            body.AccessControl =
                await masterDataWorker.GetAccessControlForOnlineKomponenteAsync(tuerkomponente, identmedium);
        if (transaktionstypen.Overlaps([
                TransaktionsTyp.DownBerechtigung, TransaktionsTyp.DownBerechtigungIdentmedium
            ])) {
            // Either authorisation type rebuilds the matrix and the offline single locks together.
            body.MatrixBerechtigung.Add(
                await masterDataWorker.GetBerechtigungsMatrixAsync(identmedium.Id, false));
            body.Einzelschliessungen =
                new Einzelschliessungen {
                    Items = {
                        await masterDataWorker.GetVnIdentmediumAnOfflineTuerkomponentenEinzelschliessungenAsync(
                            identmedium.Id)
                    }
                };
        }

        if (downSchliessmediumTransaktionsArten.Contains(DownSchliessmediumTransaktionsArt.Zeitereignisse))
            body.AdditionalOptions = masterDataWorker.GetAdditionalOptions(identmedium);

        // Setting Einzelschliessungen in the authorisation block above also forces this block, so
        // that block must stay before this one.
        if (downSchliessmediumTransaktionsArten.Overlaps([
                DownSchliessmediumTransaktionsArt.Dfgberechtigt, DownSchliessmediumTransaktionsArt.Emaberechtigt,
                DownSchliessmediumTransaktionsArt.Freieschrankwahl, DownSchliessmediumTransaktionsArt.Freigabezeit,
                DownSchliessmediumTransaktionsArt.General, DownSchliessmediumTransaktionsArt.Gesperrt,
                DownSchliessmediumTransaktionsArt.AufbuchberechtigungId,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz1Id,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz2Id,
                DownSchliessmediumTransaktionsArt.Zeitprofilreferenz3Id
            ]) || body.Einzelschliessungen != null) {
            body.Berechtigungsverwaltung = masterDataWorker.GetBerechtigungsVerwaltung(identmedium);

            var timeProfileData = await masterDataWorker.GetTimeProfileDataAsync(identmedium);
            body.TimeprofileReference = timeProfileData.SpecificReferences;
            body.Zeitprofile = new Zeitprofile
                { Items = { timeProfileData.SpecificProfiles } };
            // The count is taken from the profile items just added, so it matches what is sent.
            body.Berechtigungsverwaltung.CountMediumSpecificTimeprofiles = body.Zeitprofile.Items.Count;

            // When single locks were put into the body, their item count is reused. Otherwise the
            // count comes from a database query for the same medium.
            body.Berechtigungsverwaltung.CountBookedEinzelberechtigung = body.Einzelschliessungen != null
                ? body.Einzelschliessungen.Items.Count
                : await apiEnvironment.ResolveService<IBerechtigungenManager>()
                    .GetVnIdentmediumAnOfflineTuerkomponenteEinzelschliessungBerechtigungen(identmedium.Id).CountAsync();
        }

        if (downSchliessmediumTransaktionsArten.Contains(DownSchliessmediumTransaktionsArt.LokaleVnBefehle))
            body.LocalVnCommands = new LocalCVnTransactions { Items = { await masterDataWorker.GetLocalVnCommandListAsync(identmedium) } };
    }
}
