/*
 * Works out which kind of change a permission record shows, reads one flag from a user's stored
 * display settings, reopens a programming device's transactions, and undoes open permission
 * changes. GetBerechtigungAenderungsTyp maps a lock status and a current and earlier permission
 * kind to an AenderungsTyp. AenderungenRueckAsync goes the other way: for each undoable change it
 * loads the referenced permission record and builds a DTO with the opposite kind. It then passes
 * all those DTOs in one call to the permission assignment worker, inside a database transaction
 * that is committed only if no entry reports an error.
 */
using System.Runtime.ExceptionServices;
using System.Text.Json;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Worker.Aenderungen;

internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
{
    /// <summary>
    /// The lock status is checked first. Any pending, in-transit or failed lock or unlock wins over
    /// the permission kind. The permission kind is only consulted when the status is null or
    /// NichtGesperrt (the other version's Unbekannt), and every other status gives None.
    /// </summary>
    public static AenderungsTyp GetBerechtigungAenderungsTyp(
        BerechtigungsSperrStatus? sperrStatus, BerechtigungsArtEinzelschliessung berechtigungsArt,
        BerechtigungsArtEinzelschliessung? berechtigungsArtAlt)
    {
        // Every branch below assigns this exactly once, so a new branch that forgets to set it
        // fails the compiler's definite-assignment check.
        AenderungsTyp aenderungsTyp;

        // For example, status SperrungFehler with kind EmaBerechtigungGhs yields Sperren, because
        // the kind is never looked at in this branch.
        if (sperrStatus is BerechtigungsSperrStatus.SollGesperrtWerden or BerechtigungsSperrStatus.SperrungUnterwegs
            or BerechtigungsSperrStatus.SperrungFehler)
        {
            aenderungsTyp = AenderungsTyp.Sperren;
        }
        else if (sperrStatus is BerechtigungsSperrStatus.SollEntsperrtWerden
                 or BerechtigungsSperrStatus.EntsperrungUnterwegs
                 or BerechtigungsSperrStatus.EntsperrungFehler)
        {
            // The three unlocking states map to SperrenNeg in the same way the three locking
            // states map to Sperren.
            aenderungsTyp = AenderungsTyp.SperrenNeg;
        }
        else if (sperrStatus is null || sperrStatus is BerechtigungsSperrStatus.NichtGesperrt)
        {
            // IT-110 / IT-101
            // Aenderung mit Status null und Berechtigungsart Keineberechtigung -> Zugehörige Einzelschließung löschen
            // Aenderung mit Status Unbekannt und Berechtigungsart Keineberechtigung -> Zugehörige Einzelschließung löschen
            switch (berechtigungsArt)
            {
                // These eleven kinds all give EinzelschliessungPlus.
                // EinzelschliessungOnLineZpVariabel is not among them, so as a current kind it
                // falls to the default and gives None, although it counts as an earlier kind
                // further down.
                case BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3:
                case BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungPlus;
                    break;

                // EmaBerechtigungOnLine is not listed here, so as a current kind it gives None,
                // while as an earlier kind it still leads to EinzelschliessungEmaNeg.
                case BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs:
                case BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline:
                case BerechtigungsArtEinzelschliessung.EmaBerechtigungVn:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungEma;
                    break;

                // Both negative groups give the same result even though they are written as two
                // separate case groups.
                case BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungMinus;
                    break;

                case BerechtigungsArtEinzelschliessung.NegativschliessungOffLine:
                case BerechtigungsArtEinzelschliessung.NegativschliessungVn:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungMinus;
                    break;

                // The guarded KeineBerechtigung cases are tested in order and the first matching
                // guard wins. For example, an earlier kind of EmaBerechtigungVn gives
                // EinzelschliessungEmaNeg, and an earlier kind of null matches no guard.
                case BerechtigungsArtEinzelschliessung.KeineBerechtigung
                    when berechtigungsArtAlt is
                    BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs
                    or BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline
                    or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn
                    or BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungEmaNeg;
                    break;

                // Removing a former group permission (Zp1 to Zp3 or ZpVariabel) is reported as
                // SmGsNeg.
                case BerechtigungsArtEinzelschliessung.KeineBerechtigung
                    when berechtigungsArtAlt is
                    BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1
                    or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2
                    or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3
                    or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel:
                    aenderungsTyp = AenderungsTyp.SmGsNeg;
                    break;

                // Removing any former single closure kind gives EinzelschliessungPlusNeg, and this
                // list also includes EinzelschliessungOnLineZpVariabel.
                case BerechtigungsArtEinzelschliessung.KeineBerechtigung
                    when berechtigungsArtAlt is
                    BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
                    or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel:
                    aenderungsTyp = AenderungsTyp.EinzelschliessungPlusNeg;
                    break;

                // This unguarded case must stay after the guarded ones, or it would take every
                // KeineBerechtigung first. It catches a null earlier kind and earlier kinds such
                // as NegativschliessungOffLine.
                case BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                    // IT-110 / IT-101: null und unbekannt
                    aenderungsTyp = AenderungsTyp.EinzelschliessungMinusNeg;
                    break;

                // Current kinds not listed above, such as the group assignment kinds, give None.
                default:
                    aenderungsTyp = AenderungsTyp.None;
                    break;
            }
        }
        else
        {
            // Any other lock status that is neither null nor NichtGesperrt and is not among the
            // pending, in-transit or failed states gives None, whatever the permission kinds are.
            aenderungsTyp = AenderungsTyp.None;
        }

        return aenderungsTyp;
    }

    /// <summary>
    /// Liest aus den Querystring-Parametern des Anzeigeeinstellungsdatensatzes (Objektsteuerung-Einstellung),
    /// der zum aktuellen User gespeichert ist, ob die Änderungen, die ausgegeben werden sollen, auch
    /// bereits übertragen wurden ("IncludeTransmitted").
    /// Wenn da nichts hinterlegt ist, wird false zurückgegeben.
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="queryParamName"></param>
    /// <returns></returns>
    public bool GetIncludeTransmittedChangesFromAnzeigeeinstellungen(long userId, string queryParamName)
    {
        // The settings manager is resolved from the environment on each call.
        var anzeigeeinstellungenManager = _apiEnvironment.ResolveService<IAnzeigeeinstellungenManager>();
        // The lookup is by user id and the fixed AenderungStatus object id, and it may return
        // null.
        var anzeigeeinstellungenDb =
            anzeigeeinstellungenManager.GetAnzeigeeinstellungenToBenutzerIdObjektId(userId, FeldsteuerungObjektId.AenderungStatus);

        // A missing record, or a null, empty or whitespace QueryParams, returns false before any
        // JSON is parsed.
        if (string.IsNullOrWhiteSpace(anzeigeeinstellungenDb?.QueryParams))
        {
            return false;
        }

        // Invalid JSON throws a JsonException that is not caught here. Keys are compared
        // case-insensitively, so "includetransmitted" matches "IncludeTransmitted". When no key
        // matches, FirstOrDefault returns a default KeyValuePair whose Value is null, and a JSON
        // literal null makes the ?. chain give null as well.
        var queryObj = JsonSerializer.Deserialize<IReadOnlyDictionary<string, object>>(anzeigeeinstellungenDb.QueryParams)
            ?.FirstOrDefault(it =>
                it.Key.Equals(queryParamName, StringComparison.InvariantCultureIgnoreCase))
            .Value;

        // Values arrive as JsonElement, whose ToString gives "True" for a JSON true and the text
        // for a JSON string. bool.TryParse accepts both, ignoring case. A numeric 1 becomes "1",
        // which fails to parse and ends in false.
        if (queryObj != null && bool.TryParse(queryObj.ToString(), out var includeTransmitted))
        {
            return includeTransmitted;
        }

        return false;
    }

    /// <summary>
    /// Setzt alle offenen oder die, die beim Programmiergerät während der Übertragung einen Fehler hatten,
    /// wieder als noch im PG offen deklariert und übermittelt sie ggf. auch noch mal an die EZ, falls sie
    /// doch auf wundersame Weise schon hochgeladen wurden.
    /// Hintergrund: Die Manager auf Serverseite wollen keine Vorgänge ändern, die auf Clientseite keinen
    /// Fehler hatten. Manchmal wird aber beim Hochladen am PG von so einem Knopf wie er im LAccess war,
    /// Gebrauch gemacht, der das Hochladen einfach als geglückt deklariert und so nicht später von diesem
    /// "Räumdienst" erwischt wird. Und die Betreiber wünschen sich ja auch bei Programmiergeräten die
    /// Möglichkeit, Änderungen mehrfach hochzuladen und diese auch nach Fehlern zu "beenden", um sie
    /// zu schließen.
    /// </summary>
    /// <param name="bxpId"></param>
    /// <returns></returns>
    /// <exception cref="ObjectNotFound"></exception>
    public async Task AenderungenOffenSetzenAsync(long bxpId)
    {
        // The dictionary is keyed by component Id, so each door component is handed to the worker
        // once even if several transactions share it.
        var listTransaktionen = new List<Transaktion>();
        var tuerkomponenten = new Dictionary<long, Tuerkomponente>();
        // An unknown device id throws ObjectNotFound before any transaction is touched.
        var bxpDb = await _apiEnvironment.ResolveService<IProgrammiergeraeteManager>().GetByIdAsync(bxpId);

        if (bxpDb is null)
        {
            throw new ObjectNotFound();
        }

        // Only the device's transactions in state ImPg or PgFehler are fetched, looked up by its
        // LanbeNex.
        var allTransaktionFromProgrammiergeraet = _apiEnvironment.ResolveService<ITransaktionenManager>()
            .GetByBxpLanbeNex(bxpDb.LanbeNex, [TransaktionsStatus.ImPg, TransaktionsStatus.PgFehler]);

        foreach (var transaktion in allTransaktionFromProgrammiergeraet)
        {
            // The property pattern binds tk only when both the actor and its door component are
            // non-null. Transactions without them are still reopened but add no component.
            if (transaktion?.Aktor?.Tuerkomponente is { } tk)
            {
                // TryAdd keeps the first instance per Id. For example, three transactions on
                // component 7 leave one entry.
                tuerkomponenten.TryAdd(tk.Id, tk);
            }

            // The status is set to Offen on the fetched object before any processing, so the
            // worker below receives transactions that are already reopened.
            transaktion.Transaktionsstatus = TransaktionsStatus.Offen;

            listTransaktionen.Add(transaktion!);
        }

        // If nothing matched, the method returns without writing a protocol entry.
        if (listTransaktionen.Count <= 0)
        {
            return;
        }

        // The worker is called with the Programmiergeraet transport only when at least one
        // component was collected. The protocol entry below is written in both cases.
        if (tuerkomponenten.Count > 0)
        {
            var transaktionenWorker = new TransaktionenWorker(_apiEnvironment);
            await transaktionenWorker.VerarbeiteTransaktionenAsync(listTransaktionen, tuerkomponenten.Values,
                TransaktionsTransport.Programmiergeraet, true);
        }

        // The protocol stores the number of reopened transactions as text, for example "4" for
        // four transactions.
        var systemprotokollWriter = new SystemprotokollWriter(_apiEnvironment);
        await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Transaktionen,
            SystemEreignis.OpenBxpTransaktionen, listTransaktionen.Count.ToString(),
            _apiEnvironment.GetUserPrincipal());
    }

    /// <summary>
    ///     Diese Methode macht rückgängig, was in der Tabelle „Änderung“ hinterlegt ist.
    ///     Anhand der „Änderungsnummer“ aus der Tabelle „Einzelschließung“ oder „ZuordnungAktorZuGruppenschliessung“ etc.,
    ///     erkennt man, ob diese Änderung noch nicht verarbeitet oder noch nicht übertragen wurde.
    ///     <remarks>
    ///         C# Version portiert von C++ Methode Cchange::AenderungenRueckPrivate()
    ///     </remarks>
    /// </summary>
    /// <param name="listAenderungRueck"></param>
    /// <param name="principal"></param>
    /// <param name="withTransaction"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    /// <exception cref="BerechtigungChangedCancelNotPossible"></exception>
    public async Task<bool> AenderungenRueckAsync(List<AenderungDTO>? listAenderungRueck,
        IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // A null or empty list returns true without opening a transaction.
        if (listAenderungRueck == null || listAenderungRueck.Count == 0)
        {
            return true;
        }

        var berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        var berechtigungenZuordnenWorker = _apiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>();
        // These five lists are passed to ZuordnenAsync in this order, so each DTO type must go
        // into its matching list.
        var listAktorZuGruppenschliessungsbausteinZuordnung = new List<AktorZuBerechtigungsgruppenbausteinDTO>();
        var listGruppenschliessungsbausteinZuGruppenschliessungZuordnung =
            new List<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>();
        var listAktorZuGruppenschliessungZuordnung = new List<AktorZuBerechtigungsgruppeDTO>();
        var listIdentmediumZuGruppenschliessungZuordnung = new List<GruppenschliessungDTO>();
        var listIdentmediumAnAktorBerechtigungen = new List<EinzelschliessungDTO>();
        
        // The returned transaction can be null, and every later commit, rollback and dispose
        // checks for that first.
        var transaction = await _dbContext.BeginTransactionIfNeededAsync(withTransaction);

        try
        {
            foreach (var aenderungDto in listAenderungRueck)
            {
                // Entries without RefId, with RuecknahmeMoeglich not true, or with a status other
                // than Offen are skipped silently and do not abort the batch.
                if (aenderungDto is not { RefId: not null, RuecknahmeMoeglich: true, Status: TransaktionsStatus.Offen })
                {
                    continue;
                }

                // This relies on the declared order of AenderungsTyp: every type at or above
                // Feiertage is skipped, as is BerechtigungenKomplett. Adding a permission type
                // after Feiertage in the enum would silently exclude it from being undone.
                if (aenderungDto.Typ >= AenderungsTyp.Feiertage || aenderungDto.Typ == AenderungsTyp.BerechtigungenKomplett)
                {
                    continue;
                }

                // RefId is known to be non-null here because the pattern above required it.
                var id = aenderungDto.RefId.Value;
                var berechDb = await berechtigungenManager.GetByIdAsync(id);

                // Bisher gab es die Überprüfung in der Software nur bei: AenderungsTyp.EinzelschliessungPlus,
                // AenderungsTyp.EinzelschliessungMinus, AenderungsTyp.Gs
                if (berechDb is null || berechDb.Aenderungsnummer > aenderungDto.RefVersion)
                {
                    // The comparison lets a record whose Aenderungsnummer equals RefVersion pass.
                    // For example, 12 against 11 throws, so one stale or missing record aborts the
                    // whole batch, and the catch below rolls it back.
                    throw new BerechtigungChangedCancelNotPossible();
                }

                // Each case writes the opposite state: undoing an addition sets KeineBerechtigung,
                // and undoing a removal sets a concrete kind. When the loaded record has the wrong
                // entity type, continue moves to the next change. Types without a case, such as
                // Sperren or EinzelschliessungEma, add nothing.
                switch (aenderungDto.Typ)
                {
                    // Undoing either a positive or a negative single closure clears it by setting
                    // KeineBerechtigung for the same Id, actor and medium.
                    case AenderungsTyp.EinzelschliessungPlus:
                    case AenderungsTyp.EinzelschliessungMinus:
                        if (berechDb is not Einzelschliessung it)
                        {
                            continue;
                        }

                        var e = new EinzelschliessungDTO
                        {
                            Id = it.Id,
                            AktorId = it.AktorId,
                            SchliessmediumId = it.SchliessmediumId,
                            Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung
                        };
                        listIdentmediumAnAktorBerechtigungen.Add(e);
                        break;

                    // The DTO carries no earlier kind, so undoing a removal always restores
                    // EinzelschliessungOffLineZp1.
                    case AenderungsTyp.EinzelschliessungPlusNeg:
                        if (berechDb is not Einzelschliessung it3)
                        {
                            continue;
                        }

                        var e2 = new EinzelschliessungDTO
                        {
                            Id = it3.Id,
                            AktorId = it3.AktorId,
                            SchliessmediumId = it3.SchliessmediumId,
                            Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1
                        };
                        listIdentmediumAnAktorBerechtigungen.Add(e2);
                        break;

                    // Undoing the removal of a negative closure always restores
                    // NegativschliessungOffLine.
                    case AenderungsTyp.EinzelschliessungMinusNeg:
                        if (berechDb is not Einzelschliessung it5)
                        {
                            continue;
                        }

                        var e3 = new EinzelschliessungDTO
                        {
                            Id = it5.Id,
                            AktorId = it5.AktorId,
                            SchliessmediumId = it5.SchliessmediumId,
                            Berechtigungsart = BerechtigungsArtEinzelschliessung.NegativschliessungOffLine
                        };
                        listIdentmediumAnAktorBerechtigungen.Add(e3);
                        break;

                    // Undoing a group assignment for an actor sets that assignment to
                    // KeineBerechtigung.
                    case AenderungsTyp.Gs:
                        if (berechDb is not AktorZuBerechtigungsgruppe it7)
                        {
                            continue;
                        }

                        var firstBerechtigung = new AktorZuBerechtigungsgruppeDTO
                        {
                            Id = it7.Id,
                            AktorId = it7.AktorId,
                            BerechtigungsgruppeId = it7.BerechtigungsgruppeId,
                            Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung
                        };
                        listAktorZuGruppenschliessungZuordnung.Add(firstBerechtigung);
                        break;

                    // Undoing the removal of an actor's group assignment restores
                    // ZuordnungAktorZuGruppenschliessung.
                    case AenderungsTyp.GsNeg:
                        if (berechDb is not AktorZuBerechtigungsgruppe it9)
                        {
                            continue;
                        }

                        var sederta = new AktorZuBerechtigungsgruppeDTO
                        {
                            Id = it9.Id,
                            AktorId = it9.AktorId,
                            BerechtigungsgruppeId = it9.BerechtigungsgruppeId,
                            Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppe
                                .ZuordnungAktorZuGruppenschliessung
                        };
                        listAktorZuGruppenschliessungZuordnung.Add(sederta);
                        break;

                    // Undoing an actor's building-block assignment sets it to KeineBerechtigung.
                    case AenderungsTyp.Gsb:
                        if (berechDb is not AktorZuBerechtigungsgruppenbaustein it11)
                        {
                            continue;
                        }

                        var fivat = new AktorZuBerechtigungsgruppenbausteinDTO
                        {
                            Id = it11.Id,
                            AktorId = it11.AktorId,
                            BerechtigungsgruppenbausteinId = it11.BerechtigungsgruppenbausteinId,
                            Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung
                        };
                        listAktorZuGruppenschliessungsbausteinZuordnung.Add(fivat);
                        break;

                    // Undoing the removal of a building-block assignment restores
                    // ZuordnungAktorZuGruppenbaustein.
                    case AenderungsTyp.GsbNeg:
                        if (berechDb is not AktorZuBerechtigungsgruppenbaustein it13)
                        {
                            continue;
                        }

                        var zwanzigStreiche = new AktorZuBerechtigungsgruppenbausteinDTO
                        {
                            Id = it13.Id,
                            AktorId = it13.AktorId,
                            BerechtigungsgruppenbausteinId = it13.BerechtigungsgruppenbausteinId,
                            Berechtigungsart = BerechtigungsArtAktorZuBerechtigungsgruppenbaustein
                                .ZuordnungAktorZuGruppenbaustein
                        };
                        listAktorZuGruppenschliessungsbausteinZuordnung.Add(zwanzigStreiche);
                        break;

                    // Undoing a medium's group permission sets it to KeineBerechtigung.
                    case AenderungsTyp.SmGs:
                        if (berechDb is not Gruppenschliessung it15)
                        {
                            continue;
                        }

                        var schliessmediumFuerBerechtigungsgruppe = new GruppenschliessungDTO
                        {
                            Id = it15.Id,
                            BerechtigungsgruppeId = it15.BerechtigungsgruppeId,
                            SchliessmediumId = it15.SchliessmediumId,
                            Berechtigungsart = BerechtigungsArtGruppenschliessung.KeineBerechtigung
                        };
                        listIdentmediumZuGruppenschliessungZuordnung.Add(schliessmediumFuerBerechtigungsgruppe);
                        break;

                    // This case wraps its work in an if rather than using continue. The effect is
                    // the same: a record of the wrong type adds nothing, and the loop goes on with
                    // the next change.
                    case AenderungsTyp.SmGsNeg:
                        if (berechDb is Gruppenschliessung it17)
                        {
                            var schliessmediumFuerNegBerechtigungsgruppe = new GruppenschliessungDTO
                            {
                                Id = it17.Id,
                                BerechtigungsgruppeId = it17.BerechtigungsgruppeId,
                                SchliessmediumId = it17.SchliessmediumId,
                                Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1
                            };
                            listIdentmediumZuGruppenschliessungZuordnung.Add(schliessmediumFuerNegBerechtigungsgruppe);
                        }

                        break;
                }
            }

            // All collected DTOs go into a single call. The six flags are positional, and what
            // they mean is decided by ZuordnenAsync.
            var result = await berechtigungenZuordnenWorker.ZuordnenAsync(
                listAktorZuGruppenschliessungsbausteinZuordnung,
                listGruppenschliessungsbausteinZuGruppenschliessungZuordnung,
                listAktorZuGruppenschliessungZuordnung,
                listIdentmediumZuGruppenschliessungZuordnung,
                listIdentmediumAnAktorBerechtigungen,
                principal,
                false, false, false, true, false, true);

            // Only the first failed entry is rethrown, even when several entries report an error.
            var firstEntryWithError = result.FirstOrDefault(it => it.FehlerVerarbeitung != null);

            if (firstEntryWithError != null)
            {
                // The rollback and dispose happen here, and the variable is then set to null so
                // that the catch and finally blocks do not repeat them.
                if (transaction is not null)
                {
                    await transaction.RollbackAsync();
                    await transaction.DisposeAsync();
                    transaction = null;
                }

                // ExceptionDispatchInfo.Throw rethrows the stored exception with its original
                // stack trace. The catch below then finds a null transaction and only rethrows.
                ExceptionDispatchInfo.Throw(firstEntryWithError.FehlerVerarbeitung!);
            }

            if (transaction is not null)
            {
                // The commit is reached only when no entry reported an error.
                await transaction.CommitAsync();
            }
        }
        catch (Exception)
        {
            if (transaction is not null)
            {
                // Any exception, including BerechtigungChangedCancelNotPossible and errors from
                // ZuordnenAsync, rolls back everything staged in this call.
                await transaction.RollbackAsync();
            }

            throw;
        }
        finally
        {
            if (transaction is not null)
            {
                // Dispose runs after a commit or after the catch's rollback, but not after the
                // error path above, which already disposed the transaction and set it to null.
                await transaction.DisposeAsync();
            }
        }

        // Success always returns true; every failure surfaces as an exception instead of false.
        return true;
    }
}
