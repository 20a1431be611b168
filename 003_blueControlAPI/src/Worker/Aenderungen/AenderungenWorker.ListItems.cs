/*
 * Turns a list of transactions into rows for a change list and returns them with two change
 * counts. Permission data for the DownBerechtigung transactions is fetched in one batch up front.
 * Each transaction is then mapped through GetTransaktionAenderungInfoAsync, filled with user, Zkz
 * and person names, and may take over its permission's actor and door. KomponenteParameter and
 * Schliessmedium changes for the same door and actor are folded into one row with sub-entries, and
 * repeats are dropped. Transactions passed in can be changed in place.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Worker.Aenderungen
{
    internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
    {
        /// <summary>
        /// Rows come out in input order, apart from merged or skipped ones. An empty
        /// tuerFilterAktorIds set means no door filter. The tuple returns the badge counter first
        /// and the table counter second.
        /// </summary>
        public async Task<(int einzelaenderungen, int einzelaenderungenGesamt, List<AenderungDTO> items)> GetListItemsAsync(List<TransaktionDTO> transaktionen,
            bool ohneBerechtigungsTransaktionen, HashSet<long> tuerFilterAktorIds, bool historie)
        {
            var result = new List<AenderungDTO>();
            // Both counters grow together, before any filter, merge or skip below. A transaction
            // that is later dropped or merged still adds its EinzelAenderungen to both totals.
            int einzelaenderungenTabelle = 0, einzelaenderungenBadge = 0;

            Dictionary<long, BerechtigungInfo?> berechtigungInfos;
            if (!ohneBerechtigungsTransaktionen)
            {
                // The HashSet drops repeated ids, so each permission is loaded once even if
                // several transactions refer to it.
                var berechtigungsIds = transaktionen
                    .Where(it => it.Transaktionstyp == GlobalEnums.TransaktionsTyp.DownBerechtigung)
                    .Select(it => it.BerechtigungId)
                    .WhereHasValue()
                    .ToHashSet();
                berechtigungInfos = await GetBerechtigungInfosAsync(berechtigungsIds);
            }
            else
            {
                // With an empty dictionary every later lookup misses, so berechtigungInfo stays
                // null and no permission's actor or door is applied.
                berechtigungInfos = [];
            }

            // Resolved once and reused for every person lookup in the loop.
            var personManager = _apiEnvironment.ResolveService<IPersonManager>();

            foreach (var item in transaktionen)
            {
                // DateTime.MinValue marks a transaction without a completion time, and that value
                // is left as it is.
                if (item.Zeitpunktabschluss != DateTime.MinValue)
                {
                    item.Zeitpunktabschluss = item.Zeitpunktabschluss.Truncate(TimeSpan.FromSeconds(1));
                }

                BerechtigungInfo? berechtigungInfo = null;
                if (item != null && item.Transaktionstyp == GlobalEnums.TransaktionsTyp.DownBerechtigung)
                {
                    if (item.BerechtigungId.HasValue)
                    {
                        // An id with no loaded entry leaves berechtigungInfo null, so the row
                        // keeps the transaction's own actor and door.
                        berechtigungInfos.TryGetValue(item.BerechtigungId.Value, out berechtigungInfo);
                    }
                }

                // A null result drops the transaction entirely, and it adds nothing to either
                // counter.
                var aenderungInfo = await GetTransaktionAenderungInfoAsync(item, berechtigungInfo);
                if (aenderungInfo == null)
                {
                    continue;
                }

                // The user's NameKurz and the Zkz Bezeichnung are each read with a separate
                // FindAsync per row, and only when the id is set. LanbeNexProgrammiergeraet is
                // filled only when the transport is Programmiergeraet.
                var itemDto = new AenderungDTO
                {
                    Typ = aenderungInfo.Typ,
                    Info1 = aenderungInfo.Info1,
                    Info2 = aenderungInfo.Info2,
                    TuerId = aenderungInfo.TuerId,
                    Tuer = aenderungInfo.TuerName,
                    Standort = item.Standort,
                    Tuergruppe = item.Tuergruppe,
                    Tuerkomponente = item.TuerkomponentenId.ToString(),
                    TuerkomponenteId = item.TuerkomponenteId,
                    TuerkomponenteZusatzkennung = item.Zusatzkennung,
                    TuerkomponenteLanbeNex = item.LanbeNex,
                    TuerkomponenteBauform = item.Bauform,
                    LanbeNexProgrammiergeraet = item.Transport == GlobalEnums.TransaktionsTransport.Programmiergeraet ? item.TransportiertId : null,
                    AktorId = item.AktorId,
                    Benutzer = item.ErstelltBenutzerId != null ? (await _dbContext.Benutzer.FindAsync(item.ErstelltBenutzerId)!)?.NameKurz : null,
                    Status = item.Transaktionsstatus,
                    StatusUpdate = item.Zeitpunktuebertragung,
                    Zeitpunktabschluss = item.Zeitpunktabschluss,
                    Fehlercode = item.Fehlercode,
                    Fehlertext = item.Fehlertext,
                    Angelegt = item.Zeitpunkterzeugt,
                    TransId = item.Id,
                    RefId = item.TuerkomponenteId,
                    RefVersion = item.AId,
                    RuecknahmeMoeglich = false,
                    Einzelaenderungen = aenderungInfo.EinzelAenderungen,
                    Aufbuchung = aenderungInfo.Aufbuchung,
                    SchliessmediumId = item.SchliessmediumId,
                    ZkzId = item.ZkzId,
                    ZkzBezeichnung = item.ZkzId != null ? (await _dbContext.Zkz.FindAsync(item.ZkzId))?.Bezeichnung : null,
                };

                einzelaenderungenTabelle += aenderungInfo.EinzelAenderungen;
                einzelaenderungenBadge += aenderungInfo.EinzelAenderungen;

                // The Schliessmedium from the change info overrides the SchliessmediumId copied
                // from the transaction. The person is filled only when a PersonId is set and the
                // manager returns a Person.
                if (aenderungInfo.Schliessmedium != null)
                {
                    itemDto.SchliessmediumId = aenderungInfo.Schliessmedium.Id;
                    itemDto.SchliessmediumLanbeNex = aenderungInfo.Schliessmedium.LanbeNex;
                    itemDto.SchliessmediumBauform = aenderungInfo.Schliessmedium.Bauform;
                    itemDto.WHSchliessmediumId = aenderungInfo.Schliessmedium.WHSchliessmediumId.ToString();
                    if (aenderungInfo.Schliessmedium.PersonId != null && await personManager.GetByIdAsync(aenderungInfo.Schliessmedium.PersonId.Value) is Person person)
                    {
                        itemDto.PersonId = aenderungInfo.Schliessmedium.PersonId;
                        itemDto.Person = _personNameHelper.GetPersonName(person.Anrede, person.Vorname, person.Nachname);
                    }
                }

                if (item.Transaktionstyp == GlobalEnums.TransaktionsTyp.DownBerechtigung && berechtigungInfo != null)
                {
                    // The permission's actor wins over the transaction's own actor. The door
                    // filter is checked only when the actor changes, and the row takes over the
                    // transaction's updated values.
                    if (berechtigungInfo.Aktor.Id != item.AktorId)
                    {
                        // item is a reference taken from the caller's list, so the new actor,
                        // location and door values persist in that list after the call.
                        item.AktorId = berechtigungInfo.Aktor.Id;
                        if (tuerFilterAktorIds.Count > 0)
                        {
                            // Only reached with a non-empty filter. An actor outside the set drops
                            // the row, but its counts were already added above.
                            if (!tuerFilterAktorIds.Contains(item.AktorId.Value))
                            {
                                continue;
                            }
                        }

                        item.Standort = berechtigungInfo.Standort?.Bezeichnung;
                        item.StandortId = berechtigungInfo.Standort?.Id;

                        item.TuerId = berechtigungInfo.Tuer?.Id;
                        item.Tuername = berechtigungInfo.Tuer?.Tuername;
                        item.Tuergruppe = berechtigungInfo.Tuergruppe?.Bezeichnung;
                        item.TuerkomponenteId = berechtigungInfo.Aktor.TuerkomponenteId;
                        item.TuerkomponentenId = berechtigungInfo.Tuerkomponente?.KomponentenId;

                        itemDto.AktorId = item.AktorId;
                        itemDto.TuerId = item.TuerId;
                        // A permission without a door shows _depotTranslatedText as the door name.
                        itemDto.Tuer = item.Tuername ?? _depotTranslatedText;
                        itemDto.Standort = item.Standort;
                        itemDto.Tuergruppe = item.Tuergruppe;
                        itemDto.TuerkomponenteId = item.TuerkomponenteId;
                        itemDto.Tuerkomponente = item.TuerkomponentenId.ToString();
                    }
                }

                switch (aenderungInfo.Typ)
                {
                    case GlobalEnums.AenderungsTyp.BerechtigungSchliessmedium:
                    case GlobalEnums.AenderungsTyp.BerechtigungPerson:
                        // An active door filter removes these rows completely. Without one, the
                        // row is listed with door, component and TransId cleared.
                        if (tuerFilterAktorIds.Count > 0)
                        {
                            continue;
                        }

                        itemDto.AktorId = null;
                        itemDto.Standort = null;
                        itemDto.TuerId = null;
                        itemDto.Tuer = null;
                        itemDto.Tuerkomponente = null;
                        itemDto.TuerkomponenteId = null;
                        itemDto.Tuergruppe = null;
                        itemDto.TransId = null;

                        itemDto.TuerkomponenteLanbeNex = null;
                        itemDto.TuerkomponenteBauform = null;
                        itemDto.TuerkomponenteZusatzkennung = null;
                        break;
                }

                if (aenderungInfo.Typ == GlobalEnums.AenderungsTyp.KomponenteParameter)
                {
                    var subItemDto = new AenderungSubDTO
                    {
                        Typ = aenderungInfo.SubTyp,
                        Info1 = aenderungInfo.SubInfo1,
                        Info2 = aenderungInfo.SubInfo2,
                        TransId = aenderungInfo.Id,
                    };

                    AenderungDTO? findItemDto;
                    if (historie)
                    {
                        // In history mode, a parameter change joins the first row with the same
                        // Typ, TuerId and AktorId, whatever sub types it already holds.
                        findItemDto = result.Find(it =>
                                it.Typ == aenderungInfo.Typ
                                && it.TuerId == aenderungInfo.TuerId
                                && it.AktorId == aenderungInfo.AktorId);
                    }
                    else
                    {
                        // Otherwise a row only takes a sub type it doesn't hold yet, and a null
                        // SubAenderungen never matches. For example, sub types A, B, A for door 5
                        // and actor 7 give one row {A, B} and a second row {A}, while history mode
                        // gives one row {A, B, A}.
                        findItemDto = result.Find(it =>
                                it.Typ == aenderungInfo.Typ
                                && it.TuerId == aenderungInfo.TuerId
                                && it.AktorId == aenderungInfo.AktorId
                                && it.SubAenderungen?.Any(itA => itA.Typ == aenderungInfo.SubTyp) == false);
                    }

                    if (findItemDto != null)
                    {
                        // A merge always adds exactly one, whatever EinzelAenderungen the change
                        // info reports, and the freshly built itemDto is discarded.
                        findItemDto.Einzelaenderungen += 1;
                        findItemDto.SubAenderungen?.Add(subItemDto);
                        continue;
                    }
                    else
                    {
                        // The first row for a door and actor keeps the change info's
                        // EinzelAenderungen and starts its sub list with its own change.
                        itemDto.SubAenderungen = [subItemDto];
                    }
                }
                else if (aenderungInfo.Typ == GlobalEnums.AenderungsTyp.Schliessmedium)
                {
                    // Schliessmedium rows are grouped per type, door, actor and medium LanbeNex.
                    var findItemDto = result.Find(it =>
                            it.Typ == aenderungInfo.Typ
                            && it.TuerId == aenderungInfo.TuerId
                            && it.AktorId == aenderungInfo.AktorId
                            && it.SchliessmediumLanbeNex == aenderungInfo.LanbeNex);
                    // Values p, q, p for the same medium give one row with sub-entries p and q and
                    // a count of 2.
                    if (findItemDto?.SubAenderungen?.Any(it => it.Info1 == itemDto.Info1) == true)
                    {
                        //Filter doppelte Ignorieren
                        continue;
                    }

                    var subItemDto = new AenderungSubDTO
                    {
                        Typ = aenderungInfo.SubTyp,
                        Info1 = itemDto.Info1,
                        TransId = aenderungInfo.Id,
                    };

                    if (findItemDto != null)
                    {
                        findItemDto.Einzelaenderungen += 1;
                        findItemDto.SubAenderungen?.Add(subItemDto);
                        continue;
                    }
                    else
                    {
                        // The first row counts 1 regardless of the change info's count, so the row
                        // total equals its number of sub-entries.
                        itemDto.Einzelaenderungen = 1;
                        itemDto.SubAenderungen = [subItemDto];
                    }
                }
                else if (item.Transaktionstyp == GlobalEnums.TransaktionsTyp.DownBerechtigung && aenderungInfo.Aufbuchung)
                {
                    // A second top-up permission of the same type for the same door is dropped,
                    // so only the first one per door is listed.
                    if (result.Find(it => it.Typ == aenderungInfo.Typ && it.TuerId == itemDto.TuerId) != null)
                    {
                        //Aufbuchung ignorieren, Tür wurde in gleicher Aktion bereits hinzugefügt
                        continue;
                    }
                }

                // Rows added here are what the result.Find lookups above match against, so a
                // transaction can only merge into a row built from an earlier transaction.
                result.Add(itemDto);
            }

            // Both counters went through the same additions, so the two returned counts are equal.
            return (einzelaenderungenBadge, einzelaenderungenTabelle, result);
        }
    }
}
