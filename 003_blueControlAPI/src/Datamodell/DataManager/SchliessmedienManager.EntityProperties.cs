/*
 * Builds the field metadata table for SchliessmediumDTO and runs list queries for this manager.
 * GetEntityPropertiesAsync registers one entry per FeldId in a fixed sequence. Each entry has a
 * localized caption from L10n, a getter, an optional setter and an optional PropertyTyp. It
 * returns the finished table as an already completed task. Two setters store flags in fields of
 * the partial class. A typed GetItemsAsync overload passes its query on to the base class's
 * generic one.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager {

    public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager {

        /// <summary>
        /// Nothing here awaits; the whole table is built synchronously, and each call creates a new
        /// EntityProperties instance tied to ApiEnvironment.
        /// </summary>
        public Task<EntityProperties<SchliessmediumDTO>> GetEntityPropertiesAsync() {
            var entityProperties = new EntityProperties<SchliessmediumDTO, SchliessmediumDTO.FeldId>(ApiEnvironment);
            // The Auswahl column has no backing value: the getter always yields null and no setter
            // is given. The cast to string gives the lambda a return type, because a bare null
            // literal would leave the generic value type uninferable.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Auswahl, L10n.Auswahl, _ => (string)null, null);
            // The getter captures ApiEnvironment and translates Bauform through BauformUebersetzen
            // with ApiEnvironment.Loc on every read. The value therefore depends on the
            // localization current at read time, not at registration.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Bauform, L10n.Bauform, (item) => SchliessmediumDTO.BauformUebersetzen(item.Bauform, ApiEnvironment.Loc));
            // The explicit type argument fixes the value type to long instead of letting it be
            // inferred from the property.
            entityProperties.AddEntityProperty<long>(SchliessmediumDTO.FeldId.LanbeNex, L10n.LANBENEX, (item) => item.LanbeNex);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Zusatzkennung, L10n.Zusatzkennung, (item) => item.Zusatzkennung);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Vorname, L10n.Vorname, (item) => item.Vorname);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Nachname, L10n.Nachname, (item) => item.Nachname);
            // Entries like this pass null as the setter and PropertyTyp.None explicitly, so they
            // are read-only and carry no special type marker.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Gesperrt, L10n.Gesperrt, (item) => item.Gesperrt, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Depot, L10n.Depot, (item) => item.Depot, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Schliessmediumtyp, L10n.SchliessmediumTyp, (item) => item.Schliessmediumtyp);
            // PropertyTyp.DateTime marks the value for date/time handling; GueltigBis and the
            // other date fields below use the same pattern.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.GueltigVon, L10n.GueltigVon, (item) => item.GueltigVon, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.GueltigBis, L10n.GueltigBis, (item) => item.GueltigBis, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty<int>(SchliessmediumDTO.FeldId.Sondernummer, L10n.Sondernummer, (item) => item.Sondernummer);
            entityProperties.AddEntityProperty<long>(SchliessmediumDTO.FeldId.Zeitprofilreferenz1Id, L10n.Zeitprofil, (item) => item.Zeitprofilreferenz1Id);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Dfgberechtigt, L10n.Dauerfreigabe, (item) => item.Dfgberechtigt, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.General, L10n.General, (item) => item.General, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Bemerkungen, L10n.Bemerkungen, (item) => item.Bemerkungen);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Geaendert, L10n.DBFeld.Geaendert, (item) => item.Geaendert, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty<int>(SchliessmediumDTO.FeldId.Freigabezeit, L10n.Freigabezeit, (item) => item.Freigabezeit);
            // The cast converts Ausgegeben to long so the getter matches the explicit long type
            // argument.
            entityProperties.AddEntityProperty<long>(SchliessmediumDTO.FeldId.Ausgegeben, L10n.Ausgabeprotokoll, (item) => (long)item.Ausgegeben);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Defekt, L10n.Defekt, (item) => item.Defekt, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchung, L10n.Aufbuchung, (item) => item.Aufbuchung, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty<long>(SchliessmediumDTO.FeldId.Aufbuchintervall, L10n.Aufbuchintervall, (item) => item.AufbuchintervallId, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchungszeitraumvon, L10n.Aufbuchzeitraumvon, (item) => item.Aufbuchungszeitraumvon, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchungszeitraumbis, L10n.Aufbuchzeitraumbis, (item) => item.Aufbuchungszeitraumbis, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Zeitereignisse, L10n.Zeitereignisse, (item) => item.Zeitereignisse, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.NXPId, L10n.NXPId, (item) => item.NXPId);
            // Foreign-key entries take the manager interface of the referenced entity as type
            // argument. Unlike most entries here, they supply a setter that writes the id back
            // onto the DTO. Unternehmen and Standort follow the same shape.
            entityProperties.AddForeignEntityProperty<IAbteilungenManager>(SchliessmediumDTO.FeldId.Abteilung, L10n.Abteilung, (item) => item.AbteilungId, (item, prop) => item.AbteilungId = prop);
            entityProperties.AddForeignEntityProperty<IFirmenManager>(SchliessmediumDTO.FeldId.Unternehmen, L10n.Unternehmen, (item) => item.FirmaId, (item, prop) => item.FirmaId = prop);
            entityProperties.AddForeignEntityProperty<IStandorteManager>(SchliessmediumDTO.FeldId.Standort, L10n.Standort, (item) => item.StandortId, (item, prop) => item.StandortId = prop);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Erstellt, L10n.DBFeld.Erstellt, (item) => item.Erstellt, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Freieschrankwahl, L10n.FreieSchrankwahl, (item) => item.Freieschrankwahl, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Firmwareversion, L10n.Firmwareversion, (item) => item.Firmwareversion);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Firmwareupdate, L10n.Firmwareupdate, (item) => item.FirmwareupdateAvailable, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty<byte>(SchliessmediumDTO.FeldId.AkkuRestkapazitaetProzent, L10n.AkkuRestkapazitaetProzent, (item) => item.AkkuRestkapazitaetProzent);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.AkkuLetztesEreignis, L10n.AkkuLetztesEreignis, (item) => item.AkkuLetztesEreignis, null, GlobalEnums.PropertyTyp.DateTime);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.UsePinCode, L10n.UsePinCode, (item) => item.UsePinCode, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.PinResetRequested, L10n.PinResetRequested, (item) => item.PinResetRequested, null, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.PinCodeLocked, L10n.PinCodeLocked, (item) => item.PinCodeLocked, null, GlobalEnums.PropertyTyp.None);
            // PinCodeChanged exists only on SchliessmediumGetDTO. The as-cast with ?. yields null
            // for a plain SchliessmediumDTO instead of throwing.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.PinCodeChanged, L10n.PinCodeChanged, (item) => (item as SchliessmediumGetDTO)?.PinCodeChanged, null, GlobalEnums.PropertyTyp.DateTime);
            // This is the only non-foreign entry with a setter. A null value is coerced to false,
            // so the setter never writes null.
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.VnBefehlFavorit, L10n.VnBefehlFavorit, (item) => item.VnBefehlFavorit, (item, prop) => item.VnBefehlFavorit = prop ?? false, GlobalEnums.PropertyTyp.None);
            entityProperties.AddEntityProperty(SchliessmediumDTO.FeldId.Personalnummer, L10n.Personalnummer, (item) => item.Personalnummer);
            // The explicit type argument converts the two-parameter EntityProperties to
            // EntityProperties<SchliessmediumDTO>. This is needed because Task<T> is not
            // covariant, so a Task of the derived type would not convert implicitly.
            return Task.FromResult<EntityProperties<SchliessmediumDTO>>(entityProperties);
        }

        /// <summary>
        /// Only stores the flag; it affects later code on this instance that reads
        /// _bdeImportWithPreProgramming, until it is set again.
        /// </summary>
        public void SetBdeImportWithPreProgramming(bool setActive) => _bdeImportWithPreProgramming = setActive;

        /// <summary>
        /// Like the setter above, this only assigns _writeAenderungsprotokoll and has no effect of
        /// its own.
        /// </summary>
        public void SetWriteAenderungsprotokoll(bool value) => _writeAenderungsprotokoll = value;

        public async Task<PagedResult<SchliessmediumGetDTO>> GetItemsAsync(
            SchliessmediumDTO.ListQueryParameters queryParameters,
            bool schliessmedienberechtigung,
            bool generalberechtigung) {
            // Calls the base generic overload with SchliessmediumGetDTO as the result type and
            // passes both permission flags through unchanged. The query-customizing callback
            // returns q as is, so this overload adds no filtering beyond what the base method
            // applies.
            var result = await GetItemsAsync<SchliessmediumDTO.ListQueryParameters, SchliessmediumGetDTO>(queryParameters, schliessmedienberechtigung, generalberechtigung, (_, _, q) => Task.FromResult(q));
            return result;
        }
    }
}
