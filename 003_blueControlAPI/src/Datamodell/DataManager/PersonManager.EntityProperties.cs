/*
 * Builds the field catalogue for person records, pairing each PersonDTO.FeldId with a display
 * label, a getter, an optional setter and, where given, a value type. It first loads the labels of
 * the reserve fields, then registers fixed fields with localized labels, foreign-key fields tied
 * to the manager interface of the referenced entity, and fifteen reserve fields whose labels come
 * from that list by position. Fields passed a null setter register only a getter. Among these are
 * the selection column, the change date, the deletion flag, the assignment fields, the Id and both
 * data sources.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager
{
    /// <summary>
    /// Each call rebuilds the catalogue and queries the reserve labels again, because those labels
    /// live in the database and not in the localization resources.
    /// </summary>
    public async Task<EntityProperties<PersonDTO>> GetEntityPropertiesAsync()
    {
        // The FeldId type argument keys every entry by the DTO's field enum, and ApiEnvironment is
        // handed in so the catalogue can reach services and localization.
        var entityProperties = new EntityProperties<PersonDTO, PersonDTO.FeldId>(ApiEnvironment);

        // Ordering by Id makes the label position fixed. Indexes 0 to 4 label the Wm fields, 5 to
        // 9 the Str fields and 10 to 14 the Date fields. The list must hold at least 15 rows,
        // since indexing past its end throws before any field is returned.
        var personReserveBezeichnungen = await ApiEnvironment.ResolveService<IPersonReserveBezeichnungenManager>()
            .EntityQueryBase.OrderBy(e => e.Id)
            .Select(e => e.Bezeichnung)
            .ToListAsync();


        // The getter always yields null and there is no setter. The cast to string gives the
        // lambda a concrete type so the generic value type can be inferred.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.Auswahl, L10n.Auswahl,
            _ => (string)null,
            null);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Personalnummer, L10n.Personalnummer,
            e => e.Personalnummer,
            (e, v) => e.Personalnummer = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Anrede, L10n.Anrede,
            e => e.Anrede,
            (e, v) => e.Anrede = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Vorname, L10n.Vorname,
            e => e.Vorname,
            (e, v) => e.Vorname = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Nachname, L10n.Nachname,
            e => e.Nachname,
            (e, v) => e.Nachname = v);

        // These foreign properties store only the referenced Id on the DTO. The manager interface
        // in the type argument names which entity set the Id points into.
        entityProperties.AddForeignEntityProperty<IAbteilungenManager>(PersonDTO.FeldId.Abteilung, L10n.Abteilung,
            e => e.AbteilungId,
            (e, v) => e.AbteilungId = v);

        entityProperties.AddForeignEntityProperty<IFirmenManager>(PersonDTO.FeldId.Unternehmen, L10n.Unternehmen,
            e => e.FirmaId,
            (e, v) => e.FirmaId = v);

        entityProperties.AddForeignEntityProperty<IKostenstellenManager>(PersonDTO.FeldId.Kostenstelle, L10n.Kostenstelle,
            e => e.KostenstelleId,
            (e, v) => e.KostenstelleId = v);

        entityProperties.AddForeignEntityProperty<IRegionenManager>(PersonDTO.FeldId.Region, L10n.Region,
            e => e.RegionId,
            (e, v) => e.RegionId = v);

        entityProperties.AddForeignEntityProperty<ISchliessgruppenManager>(PersonDTO.FeldId.Schliessgruppe, L10n.Schliessgruppe,
            e => e.SchliessgruppeId,
            (e, v) => e.SchliessgruppeId = v);

        entityProperties.AddForeignEntityProperty<IStandorteManager>(PersonDTO.FeldId.Standort, L10n.Standort,
            e => e.StandortId,
            (e, v) => e.StandortId = v);

        entityProperties.AddForeignEntityProperty<IVerwaltungsstellenManager>(PersonDTO.FeldId.Verwaltungsstelle, L10n.Verwaltungsstelle,
            e => e.VerwaltungsstelleId,
            (e, v) => e.VerwaltungsstelleId = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Bemerkungen, L10n.Bemerkungen,
            e => e.Bemerkungen,
            (e, v) => e.Bemerkungen = v);

        // PropertyTyp.Date marks the value as a date, while the fields before it use the overload
        // without a type argument.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.Geburtsdatum, L10n.Geburtsdatum,
            e => e.Geburtsdatum,
            (e, v) => e.Geburtsdatum = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Eintrittsdatum, L10n.Eintrittsdatum,
            e => e.Eintrittsdatum,
            (e, v) => e.Eintrittsdatum = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Austrittsdatum, L10n.Austrittsdatum,
            e => e.Austrittsdatum,
            (e, v) => e.Austrittsdatum = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.TelefonArbeit, L10n.TelefonArbeit,
            e => e.TelefonArbeit,
            (e, v) => e.TelefonArbeit = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.TelefonMobil, L10n.TelefonMobil,
            e => e.TelefonMobil,
            (e, v) => e.TelefonMobil = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Email, L10n.Email,
            e => e.Email,
            (e, v) => e.Email = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.AdresseStrasse, L10n.AdresseStrasse,
            e => e.AdresseStrasse,
            (e, v) => e.AdresseStrasse = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.AdressePlz, L10n.AdressePlz,
            e => e.AdressePlz,
            (e, v) => e.AdressePlz = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.AdresseOrt, L10n.AdresseOrt,
            e => e.AdresseOrt,
            (e, v) => e.AdresseOrt = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Taetigkeit, L10n.Taetigkeit,
            e => e.Taetigkeit,
            (e, v) => e.Taetigkeit = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Buero, L10n.Buero,
            e => e.Buero,
            (e, v) => e.Buero = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Staatsangehoerigkeit, L10n.Staatsangehoerigkeit,
            e => e.Staatsangehoerigkeit,
            (e, v) => e.Staatsangehoerigkeit = v);

        // Reserve label 0 is used as the caption. The ?? "" only covers a row whose Bezeichnung is
        // null. It does not cover a missing row.
        entityProperties.AddForeignEntityProperty<IPersonReserveWm1Manager>(PersonDTO.FeldId.PersonReserveWm1Id, personReserveBezeichnungen[0] ?? "",
            e => e.PersonReserveWm1Id,
            (e, v) => e.PersonReserveWm1Id = v);

        entityProperties.AddForeignEntityProperty<IPersonReserveWm2Manager>(PersonDTO.FeldId.PersonReserveWm2Id, personReserveBezeichnungen[1] ?? "",
            e => e.PersonReserveWm2Id,
            (e, v) => e.PersonReserveWm2Id = v);

        entityProperties.AddForeignEntityProperty<IPersonReserveWm3Manager>(PersonDTO.FeldId.PersonReserveWm3Id, personReserveBezeichnungen[2] ?? "",
            e => e.PersonReserveWm3Id,
            (e, v) => e.PersonReserveWm3Id = v);

        entityProperties.AddForeignEntityProperty<IPersonReserveWm4Manager>(PersonDTO.FeldId.PersonReserveWm4Id, personReserveBezeichnungen[3] ?? "",
            e => e.PersonReserveWm4Id,
            (e, v) => e.PersonReserveWm4Id = v);

        entityProperties.AddForeignEntityProperty<IPersonReserveWm5Manager>(PersonDTO.FeldId.PersonReserveWm5Id, personReserveBezeichnungen[4] ?? "",
            e => e.PersonReserveWm5Id,
            (e, v) => e.PersonReserveWm5Id = v);

        // The Str reserve fields are plain text properties without a foreign manager, labelled
        // from indexes 5 to 9.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveStr1, personReserveBezeichnungen[5] ?? "",
            e => e.PersonReserveStr1,
            (e, v) => e.PersonReserveStr1 = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveStr2, personReserveBezeichnungen[6] ?? "",
            e => e.PersonReserveStr2,
            (e, v) => e.PersonReserveStr2 = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveStr3, personReserveBezeichnungen[7] ?? "",
            e => e.PersonReserveStr3,
            (e, v) => e.PersonReserveStr3 = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveStr4, personReserveBezeichnungen[8] ?? "",
            e => e.PersonReserveStr4,
            (e, v) => e.PersonReserveStr4 = v);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveStr5, personReserveBezeichnungen[9] ?? "",
            e => e.PersonReserveStr5,
            (e, v) => e.PersonReserveStr5 = v);

        // The Date reserve fields take labels from indexes 10 to 14 and are marked
        // PropertyTyp.Date like the fixed date fields above.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveDate1, personReserveBezeichnungen[10] ?? "",
            e => e.PersonReserveDate1,
            (e, v) => e.PersonReserveDate1 = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveDate2, personReserveBezeichnungen[11] ?? "",
            e => e.PersonReserveDate2,
            (e, v) => e.PersonReserveDate2 = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveDate3, personReserveBezeichnungen[12] ?? "",
            e => e.PersonReserveDate3,
            (e, v) => e.PersonReserveDate3 = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveDate4, personReserveBezeichnungen[13] ?? "",
            e => e.PersonReserveDate4,
            (e, v) => e.PersonReserveDate4 = v,
            PropertyTyp.Date);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.PersonReserveDate5, personReserveBezeichnungen[14] ?? "",
            e => e.PersonReserveDate5,
            (e, v) => e.PersonReserveDate5 = v,
            PropertyTyp.Date);

        // The Aenderungsdatum field reads the DTO's Geaendert value. It is typed DateTime rather
        // than Date, so the time part is kept, and it has no setter.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.Aenderungsdatum, L10n.Aenderungsdatum,
            e => e.Geaendert,
            null,
            PropertyTyp.DateTime);

        // The deletion flag is exposed through Loeschkennzeichen with PropertyTyp.None and cannot
        // be set through this catalogue.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.Geloescht, L10n.Geloescht,
            e => e.Loeschkennzeichen,
            null, PropertyTyp.None);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.Zuordnung, L10n.Zuordnung,
            e => e.Zuordnung,
            null, PropertyTyp.None);

        // The explicit long type argument fixes the value type of the Id field instead of leaving
        // it to inference from the getter.
        entityProperties.AddEntityProperty<long>(PersonDTO.FeldId.Id, L10n.ID,
            e => e.Id,
            null);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.ZuordnungZusatzkennungen, L10n.Zusatzkennung,
            e => e.ZuordnungZusatzkennungen,
            null);

        // The stored data source is translated for display using the current ApiEnvironment.Loc.
        // Because no setter is given, the translated text is never parsed back.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.ErstelltDatenquelle, L10n.ErstelltDatenquelle,
            e => DatenquelleUebersetzen(e.ErstelltDatenquelle, ApiEnvironment.Loc),
            null);

        entityProperties.AddEntityProperty(PersonDTO.FeldId.GeaendertDatenquelle, L10n.GeaendertDatenquelle,
            e => DatenquelleUebersetzen(e.GeaendertDatenquelle, ApiEnvironment.Loc),
            null);

        // This is the only field whose getter and setter convert between stored and displayed
        // values. The getter turns the Personenarten value into localized text. The setter maps
        // incoming text back by comparing it with the localized text of each enum value through
        // FromLocalized. If that yields no value, GetValueOrDefault stores the enum's default
        // value.
        entityProperties.AddEntityProperty(PersonDTO.FeldId.Personenart, L10n.Personenart,
            e => PersonDTO.PersonenartUebersetzen(e.Personenart, ApiEnvironment.Loc),
            (e, v) => e.Personenart = v.FromLocalized<PersonDTO.Personenarten>(ev => PersonDTO.PersonenartUebersetzen(ev, ApiEnvironment.Loc)).GetValueOrDefault());

        // The typed catalogue is returned as EntityProperties<PersonDTO>. Callers see the
        // registered fields without the FeldId type.
        return entityProperties;
    }
}
