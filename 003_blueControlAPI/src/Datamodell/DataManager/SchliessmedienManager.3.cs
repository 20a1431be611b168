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
        /// Builds a new description of every listable field of a medium on each call and returns it
        /// as an already completed task. There is no await, so building the list runs
        /// synchronously.
        /// </summary>
        public Task<EntityProperties<SchliessmediumDTO>> GetEntityPropertiesAsync() {
            var entityProperties = new EntityProperties<SchliessmediumDTO, SchliessmediumDTO.FeldId>(ApiEnvironment);
            // The fields are registered in this order, so it is most likely also the order in
            // which they are offered for listing. Fields without an explicit PropertyTyp leave the
            // type to the overload, and the type arguments long, int and byte set the value type
            // of numeric fields.
            entityProperties
                .AddEntityProperty(SchliessmediumDTO.FeldId.Auswahl, L10n.Auswahl, (item) => item.Auswahl)
                .AddEntityProperty<long>(SchliessmediumDTO.FeldId.Bauform, L10n.Bauform, (item) => item.Bauform)
                .AddEntityProperty<long>(SchliessmediumDTO.FeldId.Lanbenex, L10n.LANBENEX, (item) => item.Lanbenex)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Zusatzkennung, L10n.Zusatzkennung, (item) => item.Zusatzkennung)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Vorname, L10n.Vorname, (item) => item.Vorname)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Nachname, L10n.Nachname, (item) => item.Nachname)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Gesperrt, L10n.Gesperrt, (item) => item.Gesperrt)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Depot, L10n.Depot, (item) => item.Depot)
                .AddEntityProperty(SchliessmediumDTO.FeldId.SchliessmediumTyp, L10n.SchliessmediumTyp, (item) => item.SchliessmediumTyp)
                .AddEntityProperty(SchliessmediumDTO.FeldId.GueltigVon, L10n.GueltigVon, (item) => item.GueltigVon, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.GueltigBis, L10n.GueltigBis, (item) => item.GueltigBis, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty<int>(SchliessmediumDTO.FeldId.Sondernummer, L10n.Sondernummer, (item) => item.Sondernummer)
                .AddEntityProperty<long>(SchliessmediumDTO.FeldId.Zeitprofil, L10n.Zeitprofil, (item) => item.Zeitprofil)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Dauerfreigabe, L10n.Dauerfreigabe, (item) => item.Dauerfreigabe)
                .AddEntityProperty(SchliessmediumDTO.FeldId.General, L10n.General, (item) => item.General)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Bemerkungen, L10n.Bemerkungen, (item) => item.Bemerkungen)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Geaendert, L10n.DBFeld.Geaendert, (item) => item.Geaendert, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty<int>(SchliessmediumDTO.FeldId.Freigabezeit, L10n.Freigabezeit, (item) => item.Freigabezeit)
                .AddEntityProperty<long>(SchliessmediumDTO.FeldId.Ausgabeprotokoll, L10n.Ausgabeprotokoll, (item) => item.Ausgabeprotokoll)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Defekt, L10n.Defekt, (item) => item.Defekt)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchung, L10n.Aufbuchung, (item) => item.Aufbuchung, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty<long>(SchliessmediumDTO.FeldId.Aufbuchintervall, L10n.Aufbuchintervall, (item) => item.Aufbuchintervall, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchzeitraumvon, L10n.Aufbuchzeitraumvon, (item) => item.Aufbuchzeitraumvon, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Aufbuchzeitraumbis, L10n.Aufbuchzeitraumbis, (item) => item.Aufbuchzeitraumbis, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Zeitereignisse, L10n.Zeitereignisse, (item) => item.Zeitereignisse)
                .AddEntityProperty(SchliessmediumDTO.FeldId.NXPId, L10n.NXPId, (item) => item.NXPId)
                .AddForeignEntityProperty<IAbteilungenManager>(SchliessmediumDTO.FeldId.Abteilung, L10n.Abteilung, (item) => item.Abteilung, (item, prop) => item.Abteilung = prop)
                .AddForeignEntityProperty<IFirmenManager>(SchliessmediumDTO.FeldId.Unternehmen, L10n.Unternehmen, (item) => item.Unternehmen, (item, prop) => item.Unternehmen = prop)
                .AddForeignEntityProperty<IStandorteManager>(SchliessmediumDTO.FeldId.Standort, L10n.Standort, (item) => item.Standort, (item, prop) => item.Standort = prop)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Erstellt, L10n.DBFeld.Erstellt, (item) => item.Erstellt, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.FreieSchrankwahl, L10n.FreieSchrankwahl, (item) => item.FreieSchrankwahl)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Firmwareversion, L10n.Firmwareversion, (item) => item.Firmwareversion)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Firmwareupdate, L10n.Firmwareupdate, (item) => item.Firmwareupdate)
                .AddEntityProperty<byte>(SchliessmediumDTO.FeldId.AkkuRestkapazitaetProzent, L10n.AkkuRestkapazitaetProzent, (item) => item.AkkuRestkapazitaetProzent)
                .AddEntityProperty(SchliessmediumDTO.FeldId.AkkuLetztesEreignis, L10n.AkkuLetztesEreignis, (item) => item.AkkuLetztesEreignis, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.UsePinCode, L10n.UsePinCode, (item) => item.UsePinCode)
                .AddEntityProperty(SchliessmediumDTO.FeldId.PinResetRequested, L10n.PinResetRequested, (item) => item.PinResetRequested)
                .AddEntityProperty(SchliessmediumDTO.FeldId.PinCodeLocked, L10n.PinCodeLocked, (item) => item.PinCodeLocked)
                .AddEntityProperty(SchliessmediumDTO.FeldId.PinCodeChanged, L10n.PinCodeChanged, (item) => item.PinCodeChanged, GlobalEnums.PropertyTyp.DateTime)
                .AddEntityProperty(SchliessmediumDTO.FeldId.VnBefehlFavorit, L10n.VnBefehlFavorit, (item) => item.VnBefehlFavorit, (item, prop) => item.VnBefehlFavorit = prop)
                .AddEntityProperty(SchliessmediumDTO.FeldId.Personalnummer, L10n.Personalnummer, (item) => item.Personalnummer);
            return Task.FromResult<EntityProperties<SchliessmediumDTO>>(entityProperties);
        }

        /// <summary>
        /// Switches pre-programming for data import on or off. The setting stays in the field until
        /// it is changed again, so it also affects every later operation on the same instance.
        /// </summary>
        public void SetBdeImportWithPreProgramming(bool setActive) => _bdeImportWithPreProgramming = setActive;

        /// <summary>
        /// Switches the writing of change-log entries for later changes on this instance. Like the
        /// import flag, the value persists in the field until it is reset.
        /// </summary>
        public void SetWriteAenderungsprotokoll(bool value) => _writeAenderungsprotokoll = value;

        /// <summary>
        /// Returns one page of media for the given query parameters. The two flags pass the
        /// caller's medium and general permissions on to the base query.
        /// </summary>
        public async Task<PagedResult<SchliessmediumGetDTO>> GetItemsAsync(
            SchliessmediumDTO.ListQueryParameters queryParameters,
            bool schliessmedienberechtigung,
            bool generalberechtigung) {
            // The last argument is a hook that receives the query as its third parameter. It
            // returns that query unchanged, so only the base filtering, permission checks and
            // paging apply and no extra filter is added here.
            var result = await GetItemsAsync<SchliessmediumDTO.ListQueryParameters, SchliessmediumGetDTO>(queryParameters, schliessmedienberechtigung, generalberechtigung, (_, _, q) => Task.FromResult(q));
            return result;
        }
    }
}
