/*
 * Turns stored transactions and permission records into the display entries of a change list, for
 * worker classes that derive from this base. The constructor caches localized labels, the database
 * context and resolved managers. The query helpers build filtered permission and transaction
 * queries and preload lookups such as reader labels and permission details by id.
 * BuildAenderungStatusTransaktion maps a transaction's transport state to a display status,
 * GetBerechtigungsAenderungenDetails classifies one permission change and may fold it into an
 * existing entry, and GetTransaktionAenderungInfoAsync derives type, labels and change counts per
 * transaction type. Two converters translate between the permission and transaction status enums,
 * falling back to a numeric cast outside their explicit cases.
 */
using System.Globalization;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using LinqKit;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.Aenderungen;

/// <summary>
/// All instance state is set once in the constructor, so a worker is bound to the IApiEnvironment
/// it was built with, including that environment's DbContext, for its whole lifetime.
/// </summary>
internal abstract class AenderungenWorkerBase
{
    protected const long datensatzOhneWertLong = -1;

    protected readonly IApiEnvironment _apiEnvironment;
    protected readonly string _aufbuchleserTranslatedText;
    protected readonly ApiDbContext _dbContext;
    protected readonly string _depotTranslatedText;
    protected readonly string _unknownTranslatedText;
    protected readonly IPersonNameHelper _personNameHelper;

    protected readonly ITransaktionenManager _transaktionenManager;
    protected readonly IBerechtigungenManager _berechtigungenManager;

    protected AenderungenWorkerBase(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        // Labels are looked up once per instance through the environment's localizer, so every
        // entry built by this worker uses the language that was active at construction.
        _aufbuchleserTranslatedText = apiEnvironment.Loc.ValueForKey(L10n.Aufbuchleser);
        _dbContext = apiEnvironment.DbContext;
        // The Depot and unknown labels are wrapped in angle brackets here, so every place that
        // appends them (for example after a WhSchliessmediumId) shows the bracketed form without
        // adding brackets itself.
        _depotTranslatedText = $"<{apiEnvironment.Loc.ValueForKey(L10n.Depot)}>";
        _unknownTranslatedText = $"<{apiEnvironment.Loc.ValueForKey(L10n.unknown)}>";
        // These services are resolved once and kept, while some methods below resolve
        // ITransaktionenManager, IPersonManager or TimeProvider again on each call.
        _personNameHelper = apiEnvironment.ResolveService<IPersonNameHelper>();
        _transaktionenManager = apiEnvironment.ResolveService<ITransaktionenManager>();
        _berechtigungenManager = apiEnvironment.ResolveService<IBerechtigungenManager>();
    }

    /// <summary>
    /// Reads the mapper from the environment on every access rather than caching it.
    /// </summary>
    protected IMapper Mapper => _apiEnvironment.Mapper;

    /// <summary>
    /// Status sets that count as open: besides plain Offen, the error states (Fehler and PgFehler)
    /// are included, so failed changes stay in the open set.
    /// </summary>
    protected static readonly IReadOnlyList<BerechtigungsStatus> OffenBerechtigungsStatus = [BerechtigungsStatus.Offen, BerechtigungsStatus.Fehler];
    protected static readonly IReadOnlyList<TransaktionsStatus> OffenTransaktionsStatus = [TransaktionsStatus.Offen, TransaktionsStatus.PgFehler];
    
    /// <summary>
    /// Permission states that count as still being processed, from Offen through Transport and
    /// ImAufbuchleser, plus Fehler; Abgeschlossen is not in the list.
    /// </summary>
    protected static readonly IReadOnlyList<BerechtigungsStatus> InBearbeitungBerechtigungsStatus = [
        BerechtigungsStatus.Offen, 
        BerechtigungsStatus.Freigegeben, 
        BerechtigungsStatus.Transport, 
        BerechtigungsStatus.ImAufbuchleser, 
        BerechtigungsStatus.Fehler
    ];

    /// <summary>
    /// Builds the status row for one transaction. The transport medium is chosen by precedence: a
    /// Programmiergeraet (offline), else an Aufbuchleser actor that is present in the supplied
    /// dictionary (online), else a ZKZ id (online). If none applies, the row keeps Status
    /// Freigegeben and no medium.
    /// </summary>
    protected static AenderungStatusTransaktionDTO BuildAenderungStatusTransaktion(TransaktionTransportInfo transaction, Dictionary<long, AufbuchleserInfoDTO> aktorIdAufbuchleserDictionary)
    {
        // Defaults start at Freigegeben and copy the raw status and error fields, so a transaction
        // without a transport medium is still reported with its error code and text.
        var changeTransaktion = new AenderungStatusTransaktionDTO
        {
            Angelegt = transaction.Transaktion.Zeitpunkterzeugt,
            Status = AenderungStatus.Freigegeben,
            TransaktionId = transaction.Transaktion.Id,
            Transaktionsstatus = transaction.Transaktion.Transaktionsstatus,
            Fehlercode = transaction.Transaktion.Fehlercode,
            Fehlertext = transaction.Transaktion.Fehlertext
        };
        
        // Offline path. Example: Transaktionsstatus ImPgWiederholung maps to Uebertragen, which
        // later also sets the Uebertragen timestamp; any status not listed, such as Offen, falls
        // back to Freigegeben.
        if (transaction.Programmiergeraet != null)
        {
            changeTransaktion.Status = transaction.Transaktion.Transaktionsstatus switch
            {
                TransaktionsStatus.FreigegebenPg => AenderungStatus.Freigegeben,
                TransaktionsStatus.ImPg or TransaktionsStatus.ImPgWiederholung or TransaktionsStatus.Abgeschlossen => AenderungStatus.Uebertragen,
                TransaktionsStatus.PgFehler or TransaktionsStatus.Abgeschlossenfehlerhaft => AenderungStatus.Fehlerhaft,
                _ => AenderungStatus.Freigegeben
            };
            changeTransaktion.TransportOffline = true;
            changeTransaktion.TransportmediumBezeichnung = transaction.Programmiergeraet.Bezeichnung;
            changeTransaktion.TransportmediumLanbeNex = transaction.Programmiergeraet.LanbeNex;
        }
        else if (transaction.AufbuchleserAktor != null && aktorIdAufbuchleserDictionary.TryGetValue(transaction.AufbuchleserAktor.Id, out var item))
        {
            // Online reader states: OnlineInUebertragung is the only state that yields
            // InUebertragung; corrupt data, online errors and a faulty completion all count as
            // Fehlerhaft.
            changeTransaktion.Status =  transaction.Transaktion.Transaktionsstatus switch
            {
                TransaktionsStatus.OnlineFreigegeben => AenderungStatus.Freigegeben,
                TransaktionsStatus.OnlineInUebertragung => AenderungStatus.InUebertragung,
                TransaktionsStatus.OnlineUebertragungAbgeschlossen or TransaktionsStatus.Abgeschlossen => AenderungStatus.Uebertragen,
                TransaktionsStatus.OnlineDatenKorrupt or TransaktionsStatus.OnlineFehler or TransaktionsStatus.Abgeschlossenfehlerhaft => AenderungStatus.Fehlerhaft,
                _ => AenderungStatus.Freigegeben
            };
            changeTransaktion.TransportOnline = true;
            // The medium name comes from the dictionary entry built for the reader, with an empty
            // string when that entry has no Bezeichnung.
            changeTransaktion.TransportmediumBezeichnung = item.Bezeichnung ?? string.Empty;
            changeTransaktion.TransportmediumLanbeNex = item.LanbeNex;
        }
        else if (transaction.Transaktion.ZkzId != null)
        {
            changeTransaktion.TransportOnline = true;
            // Zkz may be null even when ZkzId is set, so the name falls back to an empty string
            // and LanbeNex to null.
            changeTransaktion.TransportmediumBezeichnung = transaction.Zkz?.Bezeichnung ?? string.Empty;
            changeTransaktion.TransportmediumLanbeNex = transaction.Zkz?.LanbeNex;
        }

        // Only transferred rows get a transfer time; every other status leaves Uebertragen unset
        // even when the transaction has Zeitpunktuebertragung filled.
        if (changeTransaktion.Status == AenderungStatus.Uebertragen)
        {
            changeTransaktion.Uebertragen = transaction.Transaktion.Zeitpunktuebertragung;
        }

        return changeTransaktion;
    }

    /// <summary>
    /// Loads every actor whose door component has the Aufbuchleser build form and keys a display
    /// entry by actor id. Callers pass the result to BuildAenderungStatusTransaktion to recognize
    /// reader transport.
    /// </summary>
    protected async Task<Dictionary<long, AufbuchleserInfoDTO>> GetAktorIdAufbuchleserDictionaryAsync()
    {
        // The projection reads only the needed columns; Tuername is null when the component has no
        // door.
        var qrbst = from aktor in _dbContext.Aktoren
            where aktor.Tuerkomponente!.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
            select new { aktor.Id, aktor.Bezeichnung, Tuername = (aktor.Tuerkomponente!.Tuer != null) ? aktor.Tuerkomponente.Tuer.Tuername : null, Tuerkomponente = aktor.Tuerkomponente.LanbeNex };
        var aktorIdAufbuchleserDictionary = await qrbst.ToDictionaryAsync(it => it.Id, it => new AufbuchleserInfoDTO
        {
            Bezeichnung = $"{_aufbuchleserTranslatedText} {it.Tuername ?? _depotTranslatedText}",
            LanbeNex = it.Tuerkomponente
        });
        return aktorIdAufbuchleserDictionary;
    }

    /// <summary>
    /// Fills itemDto from one single-permission row and returns whether the caller should keep it
    /// as a separate entry. It returns false when the change is merged into a matching entry
    /// already in aenderungen (whose Einzelaenderungen is raised instead), when a group-name change
    /// has no TuerkomponenteId, or when the lock state has no mapping. The counter i is raised only
    /// for unlocked items that got past the TuerkomponenteId check.
    /// </summary>
    protected bool GetBerechtigungsAenderungenDetails(AenderungenWorkerEinzelschliessung item, AenderungDTO itemDto, IReadOnlyCollection<AenderungenWorkerGruppenschliessung> listGruppenschliessungen, List<AenderungDTO> aenderungen, ref int i)
    {
        // Unlocked permissions are classified by their grant kind; every locked state is handled
        // in the else branch as a lock or unlock entry.
        if (item.Berechtigung.Sperrstatus == BerechtigungsSperrStatus.NichtGesperrt)
        {
            // A group building block name takes precedence over a plain group name.
            if (!string.IsNullOrEmpty(item.Gruppenbausteinbezeichnung))
            {
                // A matching group change must share the medium and group name, not have
                // KeineBerechtigung as both new and old kind, and be created at most 8 seconds
                // before the item. Example: group row at 10:00:00 and item at 10:00:05 match; an
                // item at 10:00:09, or a group row created after the item, does not.
                var gruppenSchliessungenGefunden = !string.IsNullOrEmpty(item.Gruppenbezeichnung) && listGruppenschliessungen.Any(f =>
                    f is not { AenderungsArt: BerechtigungsArtGruppenschliessung.KeineBerechtigung, AenderungsArtAlt: BerechtigungsArtGruppenschliessung.KeineBerechtigung } &&
                    f.SchliessmediumId == item.SchliessmediumId &&
                    f.Angelegt + TimeSpan.FromSeconds(8) >= item.Angelegt &&
                    f.Angelegt <= item.Angelegt &&
                    f.Gruppenbezeichnung == item.Gruppenbezeichnung);

                if (gruppenSchliessungenGefunden)
                {
                    // With a matching group change, the single row is shown as a single plus or
                    // minus under the group name and can be taken back.
                    itemDto.Typ = item.AenderungsArt == BerechtigungsArtEinzelschliessung.KeineBerechtigung ? AenderungsTyp.EinzelschliessungMinus : AenderungsTyp.EinzelschliessungPlus;
                    itemDto.Info1 = item.Gruppenbezeichnung;
                    itemDto.Info2 = item.Schliessmediumbezeichnung;
                    itemDto.RuecknahmeMoeglich = true;
                }
                else
                {
                    // Without a matching group change the row represents the building block
                    // itself: Gs, or GsNeg when the new kind is KeineBerechtigung.
                    itemDto.Typ = item.AenderungsArt == BerechtigungsArtEinzelschliessung.KeineBerechtigung ? AenderungsTyp.GsNeg : AenderungsTyp.Gs;
                    itemDto.Info1 = item.Gruppenbausteinbezeichnung;
                }
            }
            else if (!string.IsNullOrEmpty(item.Gruppenbezeichnung))
            {
                // Same 8-second matching rule as above, here without requiring a building block
                // name.
                var gruppenSchliessungenGefunden = listGruppenschliessungen.Any(f =>
                    f is not { AenderungsArt: BerechtigungsArtGruppenschliessung.KeineBerechtigung, AenderungsArtAlt: BerechtigungsArtGruppenschliessung.KeineBerechtigung } &&
                    f.SchliessmediumId == item.SchliessmediumId &&
                    f.Angelegt + TimeSpan.FromSeconds(8) >= item.Angelegt &&
                    f.Angelegt <= item.Angelegt &&
                    f.Gruppenbezeichnung == item.Gruppenbezeichnung);

                if (gruppenSchliessungenGefunden)
                {
                    itemDto.Typ = item.AenderungsArt == BerechtigungsArtEinzelschliessung.KeineBerechtigung ? AenderungsTyp.EinzelschliessungMinus : AenderungsTyp.EinzelschliessungPlus;
                    itemDto.Info1 = item.Gruppenbezeichnung;
                    // When the medium has no description, Info2 becomes the WhSchliessmediumId
                    // followed by the bracketed Depot label.
                    itemDto.Info2 = !string.IsNullOrWhiteSpace(item.Schliessmediumbezeichnung) ? item.Schliessmediumbezeichnung : $"{item.WhSchliessmediumId} {_depotTranslatedText}";
                    itemDto.RuecknahmeMoeglich = true;
                }
                else
                {
                    // A previous offline or VN negative permission is shown as the removal of that
                    // negative permission, and can be taken back.
                    if (item.AenderungsArtAlt is BerechtigungsArtEinzelschliessung.NegativschliessungOffLine or BerechtigungsArtEinzelschliessung.NegativschliessungVn)
                    {
                        itemDto.Typ = AenderungsTyp.EinzelschliessungMinusNeg;
                        itemDto.Info1 = item.Schliessmediumbezeichnung;
                        itemDto.RuecknahmeMoeglich = true;
                    }
                    else
                    {
                        // Otherwise the row is a medium-to-group assignment (SmGs) or its removal
                        // (SmGsNeg), labelled with the group name.
                        itemDto.Typ = item.AenderungsArt == BerechtigungsArtEinzelschliessung.KeineBerechtigung ? AenderungsTyp.SmGsNeg : AenderungsTyp.SmGs;
                        itemDto.Info1 = item.Gruppenbezeichnung;
                    }
                }

                // This check returns before i is incremented, so such items are neither counted
                // nor merged.
                if (itemDto.TuerkomponenteId == null)
                {
                    return false;
                }
            }
            else
            {
                // Plain single permissions: plus kinds, EMA kinds and negative kinds map directly;
                // KeineBerechtigung is classified by the previous kind, for example a former
                // EmaBerechtigungVn gives EinzelschliessungEmaNeg and any unlisted previous kind
                // gives EinzelschliessungMinusNeg.
                itemDto.RuecknahmeMoeglich = true;
                itemDto.Typ = item.AenderungsArt switch
                {
                    BerechtigungsArtEinzelschliessung.BerechtigungGhs or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel => AenderungsTyp.EinzelschliessungPlus,
                    BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs or BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn or BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine => AenderungsTyp.EinzelschliessungEma,
                    BerechtigungsArtEinzelschliessung.NegativschliessungGhs or BerechtigungsArtEinzelschliessung.NegativschliessungOffLine or BerechtigungsArtEinzelschliessung.NegativschliessungVn => AenderungsTyp.EinzelschliessungMinus,
                    BerechtigungsArtEinzelschliessung.KeineBerechtigung => item.AenderungsArtAlt switch
                    {
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs or BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn or BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine => AenderungsTyp.EinzelschliessungEmaNeg,
                        BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel => AenderungsTyp.SmGsNeg,
                        BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel => AenderungsTyp.EinzelschliessungPlusNeg,
                        _ => AenderungsTyp.EinzelschliessungMinusNeg
                    },
                    _ => itemDto.Typ == AenderungsTyp.None ? AenderungsTyp.Einzelschliessung : itemDto.Typ
                };
                if (!string.IsNullOrWhiteSpace(item.Schliessmediumbezeichnung))
                {
                    itemDto.Info1 = item.Schliessmediumbezeichnung;
                }
                else
                {
                    itemDto.Info1 = $"{item.WhSchliessmediumId} {_depotTranslatedText}";
                }
            }

            // Status is cast to BerechtigungsStatus before conversion, so on entry it has to hold
            // a permission status value. Example: a stored Transport becomes ImPg and Fehler
            // becomes PgFehler.
            itemDto.Status = BerechtigungsStatusToTransaktionsStatus((BerechtigungsStatus)itemDto.Status);
            // Looks for an existing entry on the same actor that is not an SmGs or SmGsNeg row:
            // either one labelled with this item's group or building block name and having an
            // empty WHSchliessmediumId, or one for the same WhSchliessmediumId.
            var gefundenAenderung = aenderungen.Find(
                f => f.AktorId == itemDto.AktorId &&
                     f.Typ != AenderungsTyp.SmGs && f.Typ != AenderungsTyp.SmGsNeg &&
                     (((!string.IsNullOrEmpty(item.Gruppenbezeichnung) && f.Info1 == item.Gruppenbezeichnung && f.WHSchliessmediumId == "") ||
                       (!string.IsNullOrEmpty(item.Gruppenbausteinbezeichnung) && f.Info1 == item.Gruppenbausteinbezeichnung && f.WHSchliessmediumId == "")) ||
                      (!string.IsNullOrEmpty(item.WhSchliessmediumId) && f.WHSchliessmediumId == item.WhSchliessmediumId)));

            // Counted whether or not a match is found, so i tracks every classified unlocked item,
            // including merged ones.
            i++;
            if (gefundenAenderung != null)
            {
                gefundenAenderung.Einzelaenderungen++;
                return false;
            }
        }
        else
        {
            // Each lock state sets the type (Sperren for locking, SperrenNeg for unlocking) and a
            // transaction status for its phase: pending is Offen, under way is ImPg, failed is
            // PgFehler. Any other state returns false and the item is dropped.
            switch (item.Berechtigung.Sperrstatus)
            {
                case BerechtigungsSperrStatus.SollGesperrtWerden:
                    itemDto.Typ = AenderungsTyp.Sperren;
                    itemDto.Status = TransaktionsStatus.Offen;
                    break;
                case BerechtigungsSperrStatus.SperrungUnterwegs:
                    itemDto.Typ = AenderungsTyp.Sperren;
                    itemDto.Status = TransaktionsStatus.ImPg;
                    break;
                case BerechtigungsSperrStatus.SperrungFehler:
                    itemDto.Typ = AenderungsTyp.Sperren;
                    itemDto.Status = TransaktionsStatus.PgFehler;
                    break;
                case BerechtigungsSperrStatus.SollEntsperrtWerden:
                    itemDto.Typ = AenderungsTyp.SperrenNeg;
                    itemDto.Status = TransaktionsStatus.Offen;
                    break;
                case BerechtigungsSperrStatus.EntsperrungUnterwegs:
                    itemDto.Typ = AenderungsTyp.SperrenNeg;
                    itemDto.Status = TransaktionsStatus.ImPg;
                    break;
                case BerechtigungsSperrStatus.EntsperrungFehler:
                    itemDto.Typ = AenderungsTyp.SperrenNeg;
                    itemDto.Status = TransaktionsStatus.PgFehler;
                    break;
                default:
                    return false;
            }

            // Same label fallback as for single permissions: description if present, otherwise
            // WhSchliessmediumId followed by the Depot label.
            if (!string.IsNullOrWhiteSpace(item.Schliessmediumbezeichnung))
            {
                itemDto.Info1 = item.Schliessmediumbezeichnung;
            }
            else
            {
                itemDto.Info1 = $"{item.WhSchliessmediumId} {_depotTranslatedText}";
            }

            // Lock and unlock entries can never be taken back from the list.
            itemDto.RuecknahmeMoeglich = false;
        }

        return true;
    }

    /// <summary>
    /// Three states are translated explicitly; every other value is cast by number, so it keeps its
    /// numeric value in the other enum. Example: Transport becomes ImPg.
    /// </summary>
    protected static TransaktionsStatus BerechtigungsStatusToTransaktionsStatus(BerechtigungsStatus berechtigungsStatus)
    {
        return berechtigungsStatus switch
        {
            BerechtigungsStatus.Transport => TransaktionsStatus.ImPg,
            BerechtigungsStatus.Fehler => TransaktionsStatus.PgFehler,
            BerechtigungsStatus.Abgeschlossen => TransaktionsStatus.Abgeschlossen,
            _ => (TransaktionsStatus)berechtigungsStatus
        };
    }

    /// <summary>
    /// Inverse mapping, but both ImPg and ImPgWiederholung become Transport, so a round trip turns
    /// ImPgWiederholung into ImPg.
    /// </summary>
    protected static BerechtigungsStatus TransaktionsStatusToBerechtigungsStatus(TransaktionsStatus transaktionsStatus)
    {
        return transaktionsStatus switch
        {
            TransaktionsStatus.ImPg => BerechtigungsStatus.Transport,
            TransaktionsStatus.ImPgWiederholung => BerechtigungsStatus.Transport,
            TransaktionsStatus.PgFehler => BerechtigungsStatus.Fehler,
            TransaktionsStatus.Abgeschlossen => BerechtigungsStatus.Abgeschlossen,
            _ => (BerechtigungsStatus)transaktionsStatus
        };
    }

    /// <summary>
    /// Loads the given permission ids in one query, together with their actor, group, building
    /// block, medium, person and door data, keyed by permission id. Ids with no row are simply
    /// absent from the result, and an empty id list gives an empty dictionary.
    /// </summary>
    protected async Task<Dictionary<long, BerechtigungInfo>> GetBerechtigungInfosAsync(IReadOnlyCollection<long> berechtigungIds)
    {
        // Contains on the id collection is translated by Entity Framework into an IN condition, so
        // all ids are fetched in a single round trip.
        var decoratedBerechtigungen = await _dbContext.Einzelschliessungen
            .Where(berechtigung => berechtigungIds.Contains(berechtigung.Id))
            .Select(berechtigung => new BerechtigungInfo
            {
                Aktor = berechtigung.Aktor,
                Berechtigung = berechtigung,
                Berechtigungsgruppe = berechtigung.Berechtigungsgruppe,
                Berechtigungsgruppenbaustein = berechtigung.Berechtigungsgruppenbaustein,
                Person = berechtigung.Schliessmedium.Person,
                Schliessmedium = berechtigung.Schliessmedium,
                Tuerkomponente = berechtigung.Aktor.Tuerkomponente,
                Tuer = berechtigung.Aktor.Tuerkomponente.Tuer,
                Standort = berechtigung.Aktor.Tuerkomponente.Tuer!.Standort,
                Tuerart = berechtigung.Aktor.Tuerkomponente.Tuer!.Tuerart,
                Tuergruppe = berechtigung.Aktor.Tuerkomponente.Tuer!.Tuergruppe,
            })
            .ToDictionaryAsync(it => it.Berechtigung.Id, it => it);
        return decoratedBerechtigungen;
    }

    /// <summary>
    /// Transactions of the given statuses (of the Mandant when given) without the permission
    /// transactions, which are listed with their permissions.
    /// </summary>
    protected IQueryable<Transaktion> GetTransaktionenAenderungenBase(IReadOnlyCollection<TransaktionsStatus> status, Mandant? mandant)
        => _apiEnvironment.ResolveService<ITransaktionenManager>().GetTransaktionenBaseQuery(true, status, mandant);

    /// <summary>
    /// Permission changes matching the predicate (of the Mandant when given), as group permissions and
    /// single permissions; with nurOfflineSchliessmedien only those of media that are not loaded at a
    /// reader (Aufbuchung).
    /// </summary>
    protected (IQueryable<Gruppenschliessung>, IQueryable<Einzelschliessung>) GetBerechtigungsAenderungenBase(Expression<Func<Berechtigung, bool>> predicate, bool nurOfflineSchliessmedien, Mandant? mandant)
    {
        // AsExpandable lets LinqKit inline predicate.Invoke into the expression tree, so Entity
        // Framework can translate the predicate instead of failing on the Invoke call.
        var gruppenschliessungen = _berechtigungenManager.GruppenschliessungQueryBase.AsExpandable().Where(berecht => predicate.Invoke(berecht));
        var einzelschliessungen = _berechtigungenManager.EinzelschliessungQueryBase.AsExpandable().Where(berecht => predicate.Invoke(berecht));

        if (mandant != null)
        {
            // GetMandantFilter returns a six-part tuple; only the first element of the fifth and
            // sixth parts is used here, as the filters for group and single permissions.
            var (_, _, _, _, (gruppenschliessungFilter, _), (einzelschliessungFilter, _)) = _berechtigungenManager.GetMandantFilter(mandant);
            gruppenschliessungen = gruppenschliessungen.Where(gruppenschliessungFilter);
            einzelschliessungen = einzelschliessungen.Where(einzelschliessungFilter);
        }

        if (nurOfflineSchliessmedien)
        {
            // Aufbuchung marks media loaded at a reader; this filter keeps only the others.
            gruppenschliessungen = gruppenschliessungen.Where(berecht => !berecht.Schliessmedium.Aufbuchung);
            einzelschliessungen = einzelschliessungen.Where(berecht => !berecht.Schliessmedium.Aufbuchung);
        }

        return (gruppenschliessungen, einzelschliessungen);
    }

    /// <summary>
    /// Builds the display info for one transaction, switching on its type. For DownBerechtigung it
    /// returns null when neither a medium id nor a permission can be found, so callers have to
    /// handle null. Unknown transaction types throw ArgumentOutOfRangeException.
    /// </summary>
    protected async Task<TransaktionAenderungInfo> GetTransaktionAenderungInfoAsync(TransaktionDTO item, BerechtigungInfo? berechtigungInfo)
    {
        // Door label: the door name, else the bracketed Depot label when a door component is set,
        // else an empty string.
        var info = item.Tuername ?? (item.TuerkomponenteId != null ? _depotTranslatedText : string.Empty);
        // Daten is trimmed once and used by most branches; it is never null after this line.
        var daten = !string.IsNullOrWhiteSpace(item.Daten) ? item.Daten.Trim() : string.Empty;

        // Defaults shared by all branches; branches override Typ, SubTyp and EinzelAenderungen as
        // needed.
        var aenderungInfo = new TransaktionAenderungInfo
        {
            Id = item.Id,
            SubTyp = 100,
            EinzelAenderungen = 1,
            TuerId = item.TuerId,
            AktorId = item.AktorId,
            TuerName = info,
            VnBefehlLocalId = item.VnBefehlLocalId
        };

        switch (item.Transaktionstyp)
        {
            case TransaktionsTyp.DownBerechtigung:
            {
                // Uses the preloaded permission when available; otherwise FindAsync loads it by
                // BerechtigungId, checking tracked entities before querying.
                var berechtigung = berechtigungInfo?.Berechtigung ?? await _dbContext.Einzelschliessungen.FindAsync(item.BerechtigungId!);

                // The transaction art is taken as the change type by its numeric value; it may
                // still be None and is refined below.
                aenderungInfo.Typ = (AenderungsTyp)item.Transaktionsart;
                aenderungInfo.Schliessmedium = berechtigungInfo?.Schliessmedium;
                // The medium id is taken from the preloaded info, then from the transaction, and
                // finally parsed from Daten. Convert.ToInt32 throws FormatException if Daten is
                // not a whole number in the current culture.
                var schliessmediumId = berechtigungInfo?.Schliessmedium.Id ?? item.SchliessmediumId ?? 0;
                if (schliessmediumId == 0 && !string.IsNullOrEmpty(daten))
                {
                    schliessmediumId = Convert.ToInt32(daten, CultureInfo.CurrentCulture);
                }

                if (schliessmediumId == 0 && berechtigung == null)
                {
                    return null;
                }

                // Loads the medium only when it was not preloaded and a positive id is known.
                if (aenderungInfo.Schliessmedium == null && schliessmediumId > 0)
                {
                    aenderungInfo.Schliessmedium = await _dbContext.Schliessmedien.FindAsync(schliessmediumId);
                }

                // The person is taken from the preloaded info, or looked up through IPersonManager
                // when the medium has a PersonId; otherwise it is null.
                var person = berechtigungInfo?.Person ?? (aenderungInfo.Schliessmedium?.PersonId != null ? await _apiEnvironment.ResolveService<IPersonManager>().GetByIdAsync(aenderungInfo.Schliessmedium.PersonId.Value) : null);

                aenderungInfo.Aufbuchung = aenderungInfo.Schliessmedium?.Aufbuchung ?? false;

                // The type is derived from the permission kind only while it is still None, and
                // only for media at a reader or online components. Offline kinds such as
                // EinzelschliessungOffLineZp1 are not listed here and keep None, while group kinds
                // map to SmGs.
                if (aenderungInfo.Typ == AenderungsTyp.None &&
                    berechtigung is { Berechtigungsart: { } } &&
                    (aenderungInfo.Aufbuchung || (berechtigungInfo?.Tuerkomponente?.OnlineKomponente ?? false)))
                {
                    aenderungInfo.Typ = berechtigung.Berechtigungsart switch
                    {
                        BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel => AenderungsTyp.EinzelschliessungPlus,
                        BerechtigungsArtEinzelschliessung.NegativschliessungGhs or BerechtigungsArtEinzelschliessung.NegativschliessungVn => AenderungsTyp.EinzelschliessungMinus,
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn or BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine => AenderungsTyp.EinzelschliessungEma,
                        BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel => AenderungsTyp.SmGs,
                        BerechtigungsArtEinzelschliessung.KeineBerechtigung => berechtigung.BerechtigungsartAlt switch
                        {
                            BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs or BerechtigungsArtEinzelschliessung.EmaBerechtigungVn or BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine => AenderungsTyp.EinzelschliessungEmaNeg,
                            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3 or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel => AenderungsTyp.SmGsNeg,
                            BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 or BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3 or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel => AenderungsTyp.EinzelschliessungPlusNeg,
                            _ => AenderungsTyp.EinzelschliessungMinusNeg
                        },
                        _ => aenderungInfo.Typ
                    };
                }

                // Sets the labels for the chosen type; types not listed in this switch, including
                // None, leave Info1 and Info2 unset.
                switch (aenderungInfo.Typ)
                {
                    case AenderungsTyp.Gs:
                    case AenderungsTyp.GsNeg:
                    {
                        // Without preloaded info the group name is not resolved and the label is
                        // the bracketed unknown text.
                        if (berechtigungInfo == null)
                        {
                            aenderungInfo.Info1 = _unknownTranslatedText;
                        }
                        else
                        {
                            // Falls back to loading the group by the permission's
                            // BerechtigungsgruppeId when it was not preloaded.
                            var berechtigungsgruppe = berechtigungInfo.Berechtigungsgruppe ?? (berechtigung?.BerechtigungsgruppeId != null ? await _dbContext.Berechtigungsgruppen.FindAsync(berechtigung.BerechtigungsgruppeId.Value) : null);
                            aenderungInfo.Info1 = berechtigungsgruppe?.Gruppenbezeichnung ?? _unknownTranslatedText;
                        }

                        break;
                    }
                    case AenderungsTyp.SmGs or AenderungsTyp.SmGsNeg:
                    {
                        if (berechtigungInfo == null)
                        {
                            aenderungInfo.Info1 = _unknownTranslatedText;
                            // Info2 is the person's name, the Depot label for a medium without a
                            // person, or the unknown label when no medium is known.
                            aenderungInfo.Info2 = aenderungInfo.Schliessmedium != null
                                ? person != null ? $"{person.Vorname} {person.Nachname}" : _depotTranslatedText
                                : _unknownTranslatedText;
                        }
                        else
                        {
                            var berechtigungsgruppe = berechtigungInfo.Berechtigungsgruppe ?? (berechtigung?.BerechtigungsgruppeId != null ? await _dbContext.Berechtigungsgruppen.FindAsync(berechtigung.BerechtigungsgruppeId.Value) : null);
                            aenderungInfo.Info1 = berechtigungsgruppe?.Gruppenbezeichnung ?? _unknownTranslatedText;
                            aenderungInfo.Info2 = person != null ? $"{person.Vorname} {person.Nachname}" : _depotTranslatedText;
                        }

                        break;
                    }
                    case AenderungsTyp.EinzelschliessungPlus:
                    case AenderungsTyp.EinzelschliessungMinus:
                    case AenderungsTyp.EinzelschliessungEma:
                    case AenderungsTyp.Sperren:
                    case AenderungsTyp.EinzelschliessungPlusNeg:
                    case AenderungsTyp.EinzelschliessungMinusNeg:
                    case AenderungsTyp.EinzelschliessungEmaNeg:
                    case AenderungsTyp.SperrenNeg:
                        // Label precedence: person name, then the medium's WhSchliessmediumId with
                        // the Depot label, then the Depot label alone.
                        if (person != null)
                        {
                            aenderungInfo.Info1 = $"{person.Vorname} {person.Nachname}";
                        }
                        else if (aenderungInfo.Schliessmedium != null)
                        {
                            aenderungInfo.Info1 = $"{aenderungInfo.Schliessmedium.WHSchliessmediumId} {_depotTranslatedText}";
                        }
                        else
                        {
                            aenderungInfo.Info1 = _depotTranslatedText;
                        }

                        break;
                }

                return aenderungInfo;
            }

            case TransaktionsTyp.DownBerechtigungKomplett:
                aenderungInfo.Typ = AenderungsTyp.BerechtigungenKomplett;
                aenderungInfo.Info1 = info;
                // Info2 holds the actor id as text, or an empty string when no actor is set.
                aenderungInfo.Info2 = item.AktorId?.ToString() ?? string.Empty;
                return aenderungInfo;

            case TransaktionsTyp.DownBerechtigungIdentmedium:
            {
                // SchliessmediumId is required here; .Value throws InvalidOperationException when
                // it is null.
                var schliessmedium = await _dbContext.Schliessmedien.FindAsync(item.SchliessmediumId!.Value);

                var person = schliessmedium?.PersonId != null ? await _apiEnvironment.ResolveService<IPersonManager>().GetByIdAsync(schliessmedium.PersonId.Value) : null;

                aenderungInfo.Typ = AenderungsTyp.BerechtigungenIdentmedium;
                aenderungInfo.Schliessmedium = schliessmedium;
                aenderungInfo.Aufbuchung = schliessmedium?.Aufbuchung ?? false;
                // Same label precedence as for single permissions: person name, then medium id
                // with Depot label, then Depot label.
                aenderungInfo.Info1 = person != null ? $"{person.Vorname} {person.Nachname}" : (schliessmedium != null ? $"{schliessmedium.WHSchliessmediumId} {_depotTranslatedText}" : _depotTranslatedText);
                aenderungInfo.Info2 = info;
                return aenderungInfo;
            }

            case TransaktionsTyp.DownFeiertagSondertag:
                // Transaktionsart 80 marks special days; any other value is shown as holidays.
                aenderungInfo.Typ = (item.Transaktionsart == 80)
                    ? AenderungsTyp.Sondertage
                    : AenderungsTyp.Feiertage;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownFeiertagRegion:
                aenderungInfo.Typ = AenderungsTyp.FeiertageRegionen;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownUmschalttag:
                aenderungInfo.Typ = AenderungsTyp.Umschalttage;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownAufbuchkalender:
            {
                aenderungInfo.Typ = AenderungsTyp.Aufbuchkalender;
                // The change count is the number of AufbuchberechtigungZeit rows at the time of
                // the call, not a value stored with the transaction.
                aenderungInfo.EinzelAenderungen = await _dbContext.AufbuchberechtigungZeit.CountAsync();

                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            }

            case TransaktionsTyp.DownSchliessmedium:
            {
                aenderungInfo.Typ = AenderungsTyp.Schliessmedium;
                aenderungInfo.SubTyp = item.Transaktionsart;
                aenderungInfo.Info1 = daten;
                aenderungInfo.Schliessmedium = item.SchliessmediumId != null
                    ? await _dbContext.Schliessmedien.FindAsync(item.SchliessmediumId)
                    : null;
                // Always marked as an Aufbuchung change, even when no medium could be loaded.
                aenderungInfo.Aufbuchung = true;
                return aenderungInfo;
            }

            case TransaktionsTyp.DownSchliessmediumKomplett:
            {
                // With a ZKZ id the entry is ZKZ master data and keeps one change and no
                // Aufbuchung flag; otherwise the count and flag are set below.
                aenderungInfo.Typ = item.ZkzId != null ? AenderungsTyp.ZkzIdentmediumStammdaten : AenderungsTyp.SchliessmediumKomplett;
                aenderungInfo.Schliessmedium = item.SchliessmediumId != null
                    ? await _dbContext.Schliessmedien.FindAsync(item.SchliessmediumId)
                    : null;
                aenderungInfo.Info1 = daten;
                if (item.ZkzId == null)
                {
                    aenderungInfo.EinzelAenderungen = await _dbContext.AufbuchberechtigungZeit.CountAsync();
                    aenderungInfo.Aufbuchung = true;
                }

                return aenderungInfo;
            }

            case TransaktionsTyp.DownTapConfig:
                aenderungInfo.Typ = AenderungsTyp.TapConfig;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownTapParameter:
            case TransaktionsTyp.DownTapDeviceData:
                aenderungInfo.Typ = AenderungsTyp.TapParameter;
                aenderungInfo.EinzelAenderungen = await _dbContext.AufbuchberechtigungZeit.CountAsync();
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownViralVirtualNetworkCommands:
            {
                // The current time comes from the injected TimeProvider, so tests can control
                // which commands count as still valid.
                var now = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
                aenderungInfo.Typ = AenderungsTyp.TapParameter;
                // Counts viral commands valid at or after now, with at least one. Example: no
                // valid commands still gives 1.
                aenderungInfo.EinzelAenderungen = Math.Max(await _dbContext.VnBefehleGlobal.CountAsync(vb => vb.IsViral && vb.ValidUntil >= now), 1);
                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            }

            case TransaktionsTyp.DownTapLockerNames:
                aenderungInfo.Typ = AenderungsTyp.TapLockerNames;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownDfgKalender:
                aenderungInfo.Typ = AenderungsTyp.DfgKalender;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.ReadKomponenteVn:
                if (item.ZkzId == null)
                {
                    aenderungInfo.Typ = AenderungsTyp.TapReadConfig;
                    aenderungInfo.Info1 = daten;
                    aenderungInfo.EinzelAenderungen = await _dbContext.AufbuchberechtigungZeit.CountAsync();
                }
                else
                {
                    if (item.AktorId != null)
                    {
                        aenderungInfo.Typ = AenderungsTyp.ZkzReadTuerkomponenteParameter;
                        aenderungInfo.Info1 = info;
                        aenderungInfo.Info2 = daten;
                    }
                    else
                    {
                        aenderungInfo.Typ = AenderungsTyp.ZkzReadTuerkomponentenParameter;
                        aenderungInfo.Info1 = daten;
                    }
                }

                return aenderungInfo;

            case TransaktionsTyp.InitKomponenteVn:
                aenderungInfo.Typ = (item.ZkzId != null) ? AenderungsTyp.ZkzInit : AenderungsTyp.TapInit;
                aenderungInfo.EinzelAenderungen = (item.ZkzId != null) ? 1 : await _dbContext.AufbuchberechtigungZeit.CountAsync();
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownZeitprofil:
            {
                aenderungInfo.Typ = AenderungsTyp.AllgemeineZeitprofile;
                // Daten selects the variant: empty for global profiles, "specific" or
                // "permanent-release" for a door component, anything else a profile number.
                switch (daten?.Length > 0 ? daten : string.Empty)
                {
                    case "":
                        aenderungInfo.Info1 = string.Empty;
                        // Counts global profile headers minus one. Example: 5 global headers give
                        // 4 changes.
                        aenderungInfo.EinzelAenderungen = await _dbContext.ZeitprofilHeader.CountAsync(e => e.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global) - 1;
                        break;
                    case "specific":
                        aenderungInfo.Typ = AenderungsTyp.ZylinderspezifischeZeitprofile;
                        aenderungInfo.Info1 = "";
                        aenderungInfo.EinzelAenderungen = await _dbContext.TuerkomponentenZeitprofile.CountAsync(it => it.TuerkomponenteId == item.TuerkomponenteId);
                        break;
                    case "permanent-release":
                    {
                        aenderungInfo.Typ = AenderungsTyp.ZylinderspezifischeZeitprofile;
                        // Finds the header referenced as ZeitprofildauerfreigabeId by this
                        // transaction's door component; it is null when the component has none.
                        var hdr = await _dbContext.ZeitprofilHeader.FirstOrDefaultAsync(zp => _dbContext.Tuerkomponenten.Any(tk => tk.Id == item.TuerkomponenteId && tk.ZeitprofildauerfreigabeId == zp.Id));
                        // Example: a header named "Night" gives "Night (DFG)", one without a name
                        // and number 12 gives "(12; DFG)", and no header gives "(DFG)".
                        aenderungInfo.Info1 = hdr != null ? $"{(!string.IsNullOrEmpty(hdr.Bezeichnung) ? $"{hdr.Bezeichnung} (DFG)" : $"({hdr.Zeitprofilnummer}; DFG)")}" : "(DFG)";
                        break;
                    }
                    default:
                    {
                        // Throws FormatException for text that is not a whole number; profile
                        // number 0 leaves Info1 unset.
                        var zeitprofilNr = Convert.ToInt32(daten, CultureInfo.CurrentCulture);
                        if (zeitprofilNr != 0)
                        {
                            var hdr = await _dbContext.ZeitprofilHeader.FirstOrDefaultAsync(it => it.Zeitprofilnummer == zeitprofilNr);
                            // A found header with no Bezeichnung gives an empty label; an unknown
                            // number 12 gives "(12)".
                            aenderungInfo.Info1 = hdr != null ? hdr.Bezeichnung ?? string.Empty : $"({zeitprofilNr})";
                        }

                        break;
                    }
                }

                return aenderungInfo;
            }

            case TransaktionsTyp.FirmwareupdateVn:
                // Transaktionsart 1 selects the touch terminal update; otherwise a ZKZ target
                // without a door component is a ZKZ update, and anything else is a component
                // update.
                aenderungInfo.Typ = item.Transaktionsart == 1
                    ? AenderungsTyp.FirmwareupdateTouchTerminal
                    : (item.ZkzId != null && item.TuerkomponenteId == null) ? AenderungsTyp.FirmwareupdateZkz : AenderungsTyp.Firmwareupdate;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownZkzParameter:
                aenderungInfo.Typ = AenderungsTyp.ZkzParameter;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.ZkzReplaceMainModule:
                aenderungInfo.Typ = AenderungsTyp.ZkzReplaceMainModule;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.ZkzBackupConfig:
                aenderungInfo.Typ = AenderungsTyp.ZkzBackupConfig;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.ZkzReadInfo:
                aenderungInfo.Typ = AenderungsTyp.ZkzReadInfo;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownZkzEventKonfig:
                aenderungInfo.Typ = AenderungsTyp.ZkzEventKonfig;
                aenderungInfo.Info1 = info;
                aenderungInfo.Info2 = daten;
                return aenderungInfo;

            case TransaktionsTyp.DownZkzTuerkomponenteParameter:
                if (item.AktorId != null)
                {
                    aenderungInfo.Typ = AenderungsTyp.ZkzTuerkomponenteParameter;
                    aenderungInfo.Info1 = info;
                    aenderungInfo.Info2 = daten;
                }
                else
                {
                    aenderungInfo.Typ = AenderungsTyp.ZkzTuerkomponentenParameter;
                    aenderungInfo.Info1 = daten;
                }

                return aenderungInfo;

            case TransaktionsTyp.ZkzDeActivateServiceMode:
                // Empty Daten or exactly "deactivate" means deactivated; any other text is treated
                // as activation.
                aenderungInfo.Typ = string.IsNullOrEmpty(daten) || daten.Length == 0 || daten == "deactivate" ? AenderungsTyp.ZkzServiceModeDeactivated : AenderungsTyp.ZkzServiceModeActivated;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;

            case TransaktionsTyp.TouchTerminalAttach:
                aenderungInfo.Typ = AenderungsTyp.TouchTerminalAttach;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            
            case TransaktionsTyp.TouchTerminalRemove:
                aenderungInfo.Typ = AenderungsTyp.TouchTerminalRemove;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            
            case TransaktionsTyp.DownTouchTerminalConfig:
                aenderungInfo.Typ = AenderungsTyp.TouchTerminalConfig;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            
            case TransaktionsTyp.WriteActorConfig:
                aenderungInfo.Typ = AenderungsTyp.WriteActorConfig;
                aenderungInfo.Info1 = daten;
                return aenderungInfo;
            
            case TransaktionsTyp.DownKomponente:
                aenderungInfo.Typ = AenderungsTyp.KomponenteParameter;
                aenderungInfo.SubTyp = item.Transaktionsart;
                aenderungInfo.Info1 = info;
                aenderungInfo.Info2 = daten;
                if (item.Daten != null)
                {
                    // The regex runs on the untrimmed Daten. On a match, SubInfo1 takes the
                    // newValue group, and SubInfo2 shows "?" when the init group captured text,
                    // otherwise the oldValue group.
                    var match = TransaktionenDatenWorker.KomponentCommandDatenRegex().Match(item.Daten);
                    if (match != null && match.Success)
                    {
                        aenderungInfo.SubInfo1 = match.Groups["newValue"].ToString();
                        aenderungInfo.SubInfo2 = match.Groups["init"].Length > 0 ? "?" : match.Groups["oldValue"].ToString();
                    }
                }

                return aenderungInfo;

            // These types carry no details to show and are listed as plain component parameter
            // changes.
            case TransaktionsTyp.Default:
            case TransaktionsTyp.DownZkz:
            case TransaktionsTyp.DownBsBefehl:
            case TransaktionsTyp.ZkzEnsureComponentIsOnSystem:
                aenderungInfo.Typ = AenderungsTyp.KomponenteParameter;
                return aenderungInfo;

            default:
                // Any type without a case fails loudly; the message shows the name and, through
                // the D format, its numeric value.
                throw new ArgumentOutOfRangeException(nameof(item.Transaktionstyp), $"{item.Transaktionstyp} ({item.Transaktionstyp:D})");
        }
    }
}
