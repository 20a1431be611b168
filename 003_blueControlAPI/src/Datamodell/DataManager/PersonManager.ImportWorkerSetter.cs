/*
 * Part of PersonManager that serves imports, protocol labels, filtered lookups and DTO enrichment
 * for persons. GetImportWorkerSetter turns an import field id into an async delegate that writes
 * one text value onto a Person entity, resolving lookup fields to IDs through
 * IdBezeichnungEntfernungsmanagerOderNew. SetProtokollIndexBezeichnung builds the label stored
 * with protocol entries and hides names on deletions. The GetById overrides add the filter from
 * GetMandantFilter to every lookup. HydrateDto, HydrateDtoAsync and GetByPersonalnummerDto each
 * load the person's non-defective Schliessmedien through ISchliessmedienManager and hand them to
 * ZuordnungsfelderSetzen, which derives the Zuordnung fields from that list.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.PersonDTO;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager
{
    /* ====================== *\
     *  Person             bcP* 
    \* ====================== */

    public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager
    {
        /// <summary>
        /// Returns null for fields that are not imported (Auswahl, Aenderungsdatum, Zuordnung, Id
        /// and any value not listed), so a caller must check for null before invoking the delegate.
        /// Text fields store the value unchanged, date fields go through ParseNullableDate, and
        /// lookup fields store the ID that IdBezeichnungEntfernungsmanagerOderNew returns for the
        /// given manager interface. Lambdas without an await run synchronously and return an
        /// already completed task.
        /// </summary>
        public Func<Person, string, Task> GetImportWorkerSetter(FeldId feldId)
        {
            // Two cases convert differently: Personenart matches the value against the names
            // produced by PersonenartUebersetzen and falls back to the enum's default value when
            // nothing matches. Geloescht uses bool.TryParse, so only "true" or "false" in any
            // letter case set Loeschkennzeichen, and any other text, including null, sets it to
            // null.
            return feldId switch
            {
                PersonDTO.FeldId.Auswahl => null,                   // irrelevant
                PersonDTO.FeldId.Personalnummer => async (p, v) => SetPersonalnummer(p, v),
                PersonDTO.FeldId.Anrede => async (p, v) => p.Anrede = v,
                PersonDTO.FeldId.Vorname => async (p, v) => p.Vorname = v,
                PersonDTO.FeldId.Nachname => async (p, v) => p.Nachname = v,
                PersonDTO.FeldId.Abteilung => async (p, v) => p.AbteilungId = await IdBezeichnungEntfernungsmanagerOderNew<IAbteilungenManager>(v),
                PersonDTO.FeldId.Unternehmen => async (p, v) => p.FirmaId = await IdBezeichnungEntfernungsmanagerOderNew<IFirmenManager>(v),
                PersonDTO.FeldId.Kostenstelle => async (p, v) => p.KostenstelleId = await IdBezeichnungEntfernungsmanagerOderNew<IKostenstellenManager>(v),
                PersonDTO.FeldId.Region => async (p, v) =>
                {
                    // Unlike the other lookup fields, a missing region does not abort the import:
                    // CreateRegionFirst is caught, RegionId keeps its previous value and only a
                    // warning is logged. Any other exception still propagates to the caller.
                    try
                    {
                        p.RegionId = await IdBezeichnungEntfernungsmanagerOderNew<IRegionenManager>(v);
                    }
                    catch (CreateRegionFirst)
                    {
                        // The localized message carries a {{Bezeichnung}} placeholder that is
                        // replaced by the imported value, so the log shows which region text could
                        // not be resolved.
                        ApiEnvironment.Log.LogWarning(ApiEnvironment.Loc.ValueForKey(L10n.Ldap.RegionFehlt).Replace("{{Bezeichnung}}", v));
                    }
                },
                PersonDTO.FeldId.Schliessgruppe => async (p, v) => p.SchliessgruppeId = await IdBezeichnungEntfernungsmanagerOderNew<ISchliessgruppenManager>(v),
                PersonDTO.FeldId.Standort => async (p, v) =>
                {
                    // Same handling as for Region: CreateStandortFirst leaves StandortId unchanged
                    // and is reported as a warning instead of failing the row.
                    try
                    {
                        p.StandortId = await IdBezeichnungEntfernungsmanagerOderNew<IStandorteManager>(v);
                    }
                    catch (CreateStandortFirst)
                    {
                        ApiEnvironment.Log.LogWarning(ApiEnvironment.Loc.ValueForKey(L10n.Ldap.StandortFehlt).Replace("{{Bezeichnung}}", v));
                    }
                },
                PersonDTO.FeldId.Verwaltungsstelle => async (p, v) => p.VerwaltungsstelleId = await IdBezeichnungEntfernungsmanagerOderNew<IVerwaltungsstellenManager>(v),
                PersonDTO.FeldId.Bemerkungen => async (p, v) => p.Bemerkungen = v,
                PersonDTO.FeldId.Geburtsdatum => async (p, v) => p.Geburtsdatum = ParseNullableDate(v),
                PersonDTO.FeldId.Eintrittsdatum => async (p, v) => p.Eintrittsdatum = ParseNullableDate(v),
                PersonDTO.FeldId.Austrittsdatum => async (p, v) => p.Austrittsdatum = ParseNullableDate(v),
                PersonDTO.FeldId.TelefonArbeit => async (p, v) => p.TelefonArbeit = v,
                PersonDTO.FeldId.TelefonMobil => async (p, v) => p.TelefonMobil = v,
                PersonDTO.FeldId.Email => async (p, v) => p.Email = v,
                PersonDTO.FeldId.AdresseStrasse => async (p, v) => p.AdresseStrasse = v,
                PersonDTO.FeldId.AdressePlz => async (p, v) => p.AdressePlz = v,
                PersonDTO.FeldId.AdresseOrt => async (p, v) => p.AdresseOrt = v,
                PersonDTO.FeldId.Taetigkeit => async (p, v) => p.Taetigkeit = v,
                PersonDTO.FeldId.Buero => async (p, v) => p.Buero = v,
                PersonDTO.FeldId.Staatsangehoerigkeit => async (p, v) => p.Staatsangehoerigkeit = v,
                PersonDTO.FeldId.Personenart => async (p, v) => p.Personenart = v.FromLocalized<PersonDTO.Personenarten>(
                    ev => PersonDTO.PersonenartUebersetzen(ev, ApiEnvironment.Loc)).GetValueOrDefault(),
                PersonDTO.FeldId.PersonReserveWm1Id => async (p, v) => p.PersonReserveWm1Id = await IdBezeichnungEntfernungsmanagerOderNew<IPersonReserveWm1Manager>(v),
                PersonDTO.FeldId.PersonReserveWm2Id => async (p, v) => p.PersonReserveWm2Id = await IdBezeichnungEntfernungsmanagerOderNew<IPersonReserveWm2Manager>(v),
                PersonDTO.FeldId.PersonReserveWm3Id => async (p, v) => p.PersonReserveWm3Id = await IdBezeichnungEntfernungsmanagerOderNew<IPersonReserveWm3Manager>(v),
                PersonDTO.FeldId.PersonReserveWm4Id => async (p, v) => p.PersonReserveWm4Id = await IdBezeichnungEntfernungsmanagerOderNew<IPersonReserveWm4Manager>(v),
                PersonDTO.FeldId.PersonReserveWm5Id => async (p, v) => p.PersonReserveWm5Id = await IdBezeichnungEntfernungsmanagerOderNew<IPersonReserveWm5Manager>(v),
                PersonDTO.FeldId.PersonReserveStr1 => async (p, v) => p.PersonReserveStr1 = v,
                PersonDTO.FeldId.PersonReserveStr2 => async (p, v) => p.PersonReserveStr2 = v,
                PersonDTO.FeldId.PersonReserveStr3 => async (p, v) => p.PersonReserveStr3 = v,
                PersonDTO.FeldId.PersonReserveStr4 => async (p, v) => p.PersonReserveStr4 = v,
                PersonDTO.FeldId.PersonReserveStr5 => async (p, v) => p.PersonReserveStr5 = v,
                PersonDTO.FeldId.PersonReserveDate1 => async (p, v) => p.PersonReserveDate1 = ParseNullableDate(v),
                PersonDTO.FeldId.PersonReserveDate2 => async (p, v) => p.PersonReserveDate2 = ParseNullableDate(v),
                PersonDTO.FeldId.PersonReserveDate3 => async (p, v) => p.PersonReserveDate3 = ParseNullableDate(v),
                PersonDTO.FeldId.PersonReserveDate4 => async (p, v) => p.PersonReserveDate4 = ParseNullableDate(v),
                PersonDTO.FeldId.PersonReserveDate5 => async (p, v) => p.PersonReserveDate5 = ParseNullableDate(v),
                PersonDTO.FeldId.Aenderungsdatum => null,               // irrelevant
                PersonDTO.FeldId.Geloescht => async (p, v) => p.Loeschkennzeichen = bool.TryParse(v, out bool temp) ? temp : null,
                PersonDTO.FeldId.Zuordnung => null,                  // irrelevant
                PersonDTO.FeldId.Id => null,                        // irrelevant
                _ => null
            };
        }

        // Aenderung bei Löschen oder automatischem Löschen daran anpassen (außer bei Personalnummer): 🡇
        protected override string SetProtokollIndexBezeichnung(Person entity, AktionsTyp aktionsTyp)
        {
            // A null entity yields an empty label rather than an exception.
            if (entity == null)
            {
                return "";
            }
            else if (aktionsTyp == AktionsTyp.Geloescht || aktionsTyp == AktionsTyp.AutoGeloescht)
            {
                // For Geloescht and AutoGeloescht both name parts are replaced by XXX, so the
                // protocol of a deleted person keeps no name. The Personalnummer stays as
                // identifier, or the database ID when it is empty, e.g. Personalnummer 4711 gives
                // "XXX, XXX, 4711", and no number with Id 42 gives "XXX, XXX, DB-ID: 42".
                if (!String.IsNullOrEmpty(entity.Personalnummer))
                {
                    return $"XXX, XXX, {entity.Personalnummer}";
                }
                else
                {
                    return $"XXX, XXX, DB-ID: {entity.Id}";
                }
            }
            else
            {
                // All other actions show Nachname, Vorname and then the Personalnummer, or the
                // database ID when the Personalnummer is null or empty.
                if (!String.IsNullOrEmpty(entity.Personalnummer))
                {
                    return $"{entity.Nachname}, {entity.Vorname}, {entity.Personalnummer}";
                }
                else
                {
                    return $"{entity.Nachname}, {entity.Vorname}, DB-ID:{entity.Id}";
                }
            }
        }
        /// <summary>
        /// All three lookups pass GetMandantFilter, so a person outside that filter is treated as
        /// not found by id.
        /// </summary>
        public override Person GetByIdExternal(long id)
        {
            return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
        }

        public override async Task<Person> GetByIdExternalAsync(long id)
        {
            return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
        }

        /// <summary>
        /// The result is keyed by id; ids without a matching, filtered person have no entry.
        /// </summary>
        public override async Task<SortedList<long, Person>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
        {
            return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
        }

        protected override PersonDTO HydrateDto(PersonDTO personDTO)
        {
            // The manager is resolved on each call. Only media with this PersonId and Defekt ==
            // false are selected, so defective media appear neither in SchliessmedienList nor in
            // the Zuordnung fields. ProjectTo moves the mapping into the query, so only the
            // columns of SchliessmediumKurzDTO are read.
            var iSchliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var personenIDschliessmedienlist = iSchliessmedienManager.EntityQueryBase
                .Where(e => e.PersonId == personDTO.Id && e.Defekt == false)
                .ProjectTo<SchliessmediumKurzDTO>(ApiEnvironment.Mapper.ConfigurationProvider) //ist extra so gelöst worden, da im Mapping eine Liste der jeweiligen Personen id mitgegeben wird. Pro Person eine Mapping Methode aufrufen würde die Performance stark minimieren. Daher so gelöst festhalten! Extra additional Field aufrufen, wie im Mapping auch dev Feld ist für zusätzliche Informationen
                .ToList();

            personDTO.SchliessmedienList = personenIDschliessmedienlist;
            // Must run after the list is loaded, because Zuordnung and both string fields are
            // derived only from this list.
            ZuordnungsfelderSetzen(personDTO, personenIDschliessmedienlist);


            return personDTO;
        }

        /// <summary>
        /// Async counterpart of HydrateDto with the same filter and projection; changes to one
        /// should be made in the other as well so both return identical DTOs.
        /// </summary>
        protected override async Task<PersonDTO> HydrateDtoAsync(PersonDTO personDTO)
        {
            var iSchliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            var personenIDschliessmedienlist = await iSchliessmedienManager.EntityQueryBase
                .Where(e => e.PersonId == personDTO.Id && e.Defekt == false)
                .ProjectTo<SchliessmediumKurzDTO>(ApiEnvironment.Mapper.ConfigurationProvider) //ist extra so gelöst worden, da im Mapping eine Liste der jeweiligen Personen id mitgegeben wird. Pro Person eine Mapping Methode aufrufen würde die Performance stark minimieren. Daher so gelöst festhalten! Extra additional Field aufrufen, wie im Mapping auch dev Feld ist für zusätzliche Informationen
                .ToListAsync();

            personDTO.SchliessmedienList = personenIDschliessmedienlist;
            ZuordnungsfelderSetzen(personDTO, personenIDschliessmedienlist);

            return personDTO;
        }

        /// <summary>
        /// Zuordnung is true when at least one non-defective medium is assigned.
        /// ZuordnungZusatzkennungen is the sorted Zusatzkennungen joined by spaces, e.g. "B" and
        /// "A" give "A B", and an empty list gives an empty string.
        /// </summary>
        private static void ZuordnungsfelderSetzen(PersonDTO personDTO, List<SchliessmediumKurzDTO> schliessmedienList)
        {
            personDTO.Zuordnung = schliessmedienList.Count > 0;
            personDTO.ZuordnungZusatzkennungen = string.Join(' ', schliessmedienList.OrderBy(im => im.Zusatzkennung).Select(im => im.Zusatzkennung));
            // Bauform values are sorted, formatted with the D format specifier and joined with ','
            // through ToStringWithSeparator.
            personDTO.ZuordnungBauformen = schliessmedienList.OrderBy(im => im.Bauform).ToStringWithSeparator((sb, im) => sb.Append($"{im.Bauform:D}"), ',');
        }

        /// <summary>
        /// Gibt eine Person anhand der Personalnummer zurück
        /// </summary>
        /// <param name="personalnummer"></param>
        /// <returns></returns>
        public PersonDTO GetByPersonalnummerDto(string personalnummer)
        {
            // Returns null when no DTO has this Personalnummer. If several share it,
            // FirstOrDefault returns one of them without a defined order.
            var person = EntityDtoQueryBase.FirstOrDefault(p => p.Personalnummer == personalnummer);

            if (person == null)
            {
                return person;
            }

            // Schließmedien, die die Person noch zugeordnet haben, holen
            var iSchliessmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            // Repeats the loading done in HydrateDto so that the DTO returned here also carries
            // SchliessmedienList and the Zuordnung fields, using the same filter on PersonId and
            // Defekt.
            var personenIDschliessmedienlist = iSchliessmedienManager.EntityQueryBase
                .Where(e => e.PersonId == person.Id && e.Defekt == false)
                .ProjectTo<SchliessmediumKurzDTO>(ApiEnvironment.Mapper.ConfigurationProvider) // Extra so gelöst, da im Mapping eine Liste der jeweiligen Personen-ID mitgegeben wird.
                .ToList();

            person.SchliessmedienList = personenIDschliessmedienlist;
            ZuordnungsfelderSetzen(person, personenIDschliessmedienlist);

            return person;
        }
    }
}
