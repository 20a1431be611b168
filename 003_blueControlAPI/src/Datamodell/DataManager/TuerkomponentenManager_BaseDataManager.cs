/*
 * Builds the field catalogue for door component DTOs that the rest of the API uses to read, label
 * and partly write entity values. Each field id is registered with a localized caption, a getter
 * delegate, an optional setter and, for some fields, a property type. Getters turn stored codes
 * into localized text through ApiEnvironment.Loc, format times and percentages, and blank out
 * battery fields unless battery management is on. One getter is asynchronous and asks
 * _batterietypenManager for a description. Registration itself does no I/O, so the returned task
 * is already complete.
 */
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DataManager
{
    // ReSharper disable once UnusedMember.Global
    public partial class TuerkomponentenManager
    {
        /// <summary>
        /// Gibt die Eigenschaften der Tuerkomponente als <see cref="Datamodell.DataManager.EntityProperties{T}"/> Objekt zurück.
        /// </summary>
        /// <returns>Die Eigenschaften des Tuerkomponente Entitys gekapselt in ein <see cref="Datamodell.DataManager.EntityProperties{T}"/> Objekt</returns>
        public async Task<EntityProperties<TuerkomponenteDTO>> GetEntityPropertiesAsync()
        {
            // The second type argument is the FeldId enum that keys every registration below;
            // ApiEnvironment is passed in, and its Loc is also what the translating getters
            // capture.
            var properties = new EntityProperties<TuerkomponenteDTO, TuerkomponenteDTO.FeldId>(ApiEnvironment);

            // Auswahl has only a getter that always yields null, so the entry carries a caption
            // but no value taken from the entity.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Auswahl, L10n.Auswahl, _ => null);
            // No setter delegate is passed here, so this entry only supplies the translated
            // Bauform text.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Bauform, L10n.Bauform, e => TuerkomponenteDTO.BauformUebersetzen(e.Bauform, ApiEnvironment.Loc));
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.LANBENEX, L10n.LANBENEX, e => e.LanbeNex);
            // Entries with a setter lambda write the incoming value straight back onto the same
            // DTO property the getter reads.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Zusatzkennung, L10n.Zusatzkennung, e => e.Zusatzkennung, (e, v) => e.Zusatzkennung = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Tuername, L10n.Tuername, e => e.Tuername, (e, v) => e.Tuername = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Bemerkungen, L10n.Bemerkungen, e => e.Bemerkungen, (e, v) => e.Bemerkungen = v);
            // The setter slot is passed as an explicit null only so that the PropertyTyp argument
            // can be given.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Defekt, L10n.Defekt, e => e.Defekt, null, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.TouchTerminalAngebunden, L10n.TouchTerminalAngebunden, e => e.TouchTerminalAngebunden, null, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Depot, L10n.Depot, e => e.Depot, null, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Produktname, L10n.Produktname, e => e.Produktname);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Laengea, L10n.Laengea, e => e.Laengea);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Laengeb, L10n.Laengeb, e => e.Laengeb);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Faerbung, L10n.Faerbung, e => e.Faerbung);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Freigabezeit, L10n.Freigabezeit, e => e.Freigabezeit, (e, v) => e.Freigabezeit = v);
            // The getter and the setter use the same translator with the same Loc. A localized
            // text produced by the getter can therefore be passed to FromLocalized and mapped back
            // to a DauerfreigabeModi value.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.ArtDauerfreigabe, L10n.ArtDauerfreigabe,
                e => TuerkomponenteDTO.DauerfreigabeModusUebersetzen(e.ArtDauerfreigabeCbNr, ApiEnvironment.Loc),
                (e, v) => e.ArtDauerfreigabeCbNr = v.FromLocalized<TuerkomponenteDTO.DauerfreigabeModi>(ev => TuerkomponenteDTO.DauerfreigabeModusUebersetzen(ev, ApiEnvironment.Loc)));
            // Registered as a foreign entity bound to IZeitprofilHeaderManager; getter and setter
            // move only the id, not a loaded time profile.
            properties.AddForeignEntityProperty<IZeitprofilHeaderManager>(TuerkomponenteDTO.FeldId.ZeitprofilDauerfreigabe, L10n.ZeitprofilDauerfreigabe, e => e.ZeitprofildauerfreigabeId, (e, v) => e.ZeitprofildauerfreigabeId = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.AnzahlSchliessungen, L10n.AnzahlSchliessungen, e => e.Anzahlschliessungen);
            // The property pattern is false when e is null, when MitBatteriemanagement is false,
            // or when BatterietypId has no value. In each of these cases the result is null and
            // the manager is not called. Otherwise the description is awaited for the id.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Batterietyp, L10n.Batterietyp, async e => e is { MitBatteriemanagement: true, BatterietypId: not null }
                ? await _batterietypenManager.GetBeschreibungForIdAsync(e.BatterietypId.Value)
                : null, null);
            // With battery management on and a stored value of 80, this yields the text "80%"; a
            // null capacity gives null rather than "%".
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.BatterieRestkapazitaet, L10n.RestkapazitaetDerBatterie, e => e is { MitBatteriemanagement: true, BatterieRestkapazitaet: not null }
                ? $"{e.BatterieRestkapazitaet}%"
                : null);
            // The battery date fields are gated only on MitBatteriemanagement: with the flag off
            // they read as null even when a date is stored.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.BatterieLetztesEreignis, L10n.LetztesEreignis, e => e is { MitBatteriemanagement: true }
                ? e.BatterieLetztesEreignis
                : null, null, GlobalEnums.PropertyTyp.DateTime);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.BatterieLetzterWechsel, L10n.LetzterBatteriewechsel, e => e is { MitBatteriemanagement: true }
                ? e.BatterieLetzterWechsel
                : null, null, GlobalEnums.PropertyTyp.DateTime);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.BatterieVerfallszeit, L10n.BatterieVerfallszeit, e => e is { MitBatteriemanagement: true }
                ? e.BatterieVerfallszeit
                : null, null, GlobalEnums.PropertyTyp.DateTime);
            // The closing count follows the same gate, so it differs from AnzahlSchliessungen
            // above, which is shown regardless of battery management.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.BatterieAnzahlSchliessungen, L10n.BatterieAnzahlSchliessungen, e => e is { MitBatteriemanagement: true }
                ? e.Batterieanzahlschliessungen
                : null);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Firmwareversion, L10n.Firmwareversion, e => e.Firmwareversion);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Firmwareupdate, L10n.Firmwareupdate, e => e.FirmwareupdateAvailable, null, GlobalEnums.PropertyTyp.None);
            // The incoming value is nullable and is coalesced, so a null input sets
            // DisableGueltigBis to false instead of failing.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.DisableGueltigBis, L10n.DisableGueltigBis, e => e.DisableGueltigBis, (e, v) => e.DisableGueltigBis = v ?? false, GlobalEnums.PropertyTyp.None);
            // The same null-to-false rule applies to EreignisseAus.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.EreignisseAus, L10n.EreignisProtokollierungDeaktivieren, e => e.EreignisseAus, (e, v) => e.EreignisseAus = v ?? false, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.DfgRelativeAbschaltzeit, L10n.DfgRelativeAbschaltzeit, e => e.DfgRelativeAbschaltzeit, (e, v) => e.DfgRelativeAbschaltzeit = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.AnzahlVerwendeteAktoren, L10n.AnzahlVerwendeteRelais, e => e.AnzahlVerwendeteAktoren, (e, v) => e.AnzahlVerwendeteAktoren = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Praesenzzeit, L10n.Praesenzzeit, e => e.Praesenzzeit, (e, v) => e.Praesenzzeit = v);
            // The enum is exposed as int? in both directions. The getter casts Betriebsart to
            // int?, and the setter casts the int? back to Betriebsarten?, so null stays null.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Betriebsart, L10n.Betriebsart, e => (int?)e.Betriebsart, (e, v) => e.Betriebsart = (TuerkomponenteDTO.Betriebsarten?)v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.DfgPraesenzSignalAktiv, L10n.DfgSignalisierungWaehrendNachlaufzeit, e => e.DfgPraesenzSignalAktiv, (e, v) => e.DfgPraesenzSignalAktiv = v, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.DfgPraesenzNachlaufzeit, L10n.DfgPraesenzNachlaufzeit, e => e.DfgPraesenzNachlaufzeit, (e, v) => e.DfgPraesenzNachlaufzeit = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.VdsKomponente, L10n.VdsKomponente, e => e.VdsKomponente, null, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.ExKomponente, L10n.ExKomponente, e => e.ExKomponente, null, GlobalEnums.PropertyTyp.None);
            // MitFreierSchrankwahl is writable with null treated as false, while the mode on the
            // next line is registered read-only as translated text.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.MitFreierSchrankwahl, L10n.FreieSchrankwahl, e => e.MitFreierSchrankwahl, (e, v) => e.MitFreierSchrankwahl = v ?? false, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlMode, L10n.FreieSchrankwahlModus, e => TuerkomponenteDTO.FreieSchrankwahlModusUebersetzen(e.FreieSchrankwahlModeCbNr, ApiEnvironment.Loc));

            // Bezeichnung and Konfiguration, like Auswahl, contribute only a caption; their
            // getters never read the entity.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Bezeichnung, L10n.Bezeichnung, _ => null);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Konfiguration, L10n.Konfiguration, _ => null);
            // The field id Offlinezeit is backed by MaxOfflineTage, so the value counts days.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Offlinezeit, L10n.MaxOfflineTage, e => e.MaxOfflineTage, (e, v) => e.MaxOfflineTage = v);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Aenderungsdatum, L10n.DBFeld.Geaendert, e => e.Geaendert, null, GlobalEnums.PropertyTyp.DateTime);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Erstellt, L10n.DBFeld.Erstellt, e => e.Erstellt, null, GlobalEnums.PropertyTyp.DateTime);
            // The null-conditional access passes null to the translator when the component has no
            // TouchTerminal, instead of throwing.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.TouchTerminalAnzeigesprache, L10n.Anzeigesprache, e => GlobalEnums.SpracheUebersetzen(e.TouchTerminal?.Anzeigesprache, ApiEnvironment.Loc));
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.TouchTerminalDoorType, L10n.TuerartIcon, e => TouchTerminalDTO.DoorTypeUebersetzen(e.TouchTerminal?.DoorType, ApiEnvironment.Loc));
            // The colon is escaped so the format string treats it as a literal separator; a stored
            // time of 14:05 yields "14:05", and no value yields null.
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlAutoOpenOrLockFixedTime, L10n.DBFeld.FreieSchrankwahlAutoOpenOrLockFixedTime, e => (e.FreieSchrankwahlAutoOpenOrLockFixedTime.HasValue) ? $"{e.FreieSchrankwahlAutoOpenOrLockFixedTime:HH\\:mm}" : null);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlAutoOpenOrLockRelativeMinutes, L10n.DBFeld.FreieSchrankwahlAutoOpenOrLockRelativeMinutes, e => e.FreieSchrankwahlAutoOpenOrLockRelativeMinutes);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlDisplayMode, L10n.DBFeld.FreieSchrankwahlDisplayMode, e => TuerkomponenteDTO.FreieSchrankwahlDisplayModeUebersetzen(e.FreieSchrankwahlDisplayMode, ApiEnvironment.Loc));
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlDisplayIntervalSeconds, L10n.DBFeld.FreieSchrankwahlDisplayIntervalSeconds, e => e.FreieSchrankwahlDisplayIntervalSeconds);
            // Both start and stop must be present, otherwise the result is null. For 08:00 and
            // 17:30 the text is "08:00-17:30".
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.FreieSchrankwahlDisplayFixedTimeRange, L10n.FreieSchrankwahlDisplayFixedTimeRange, e => (e is { FreieSchrankwahlDisplayStartTime: not null, FreieSchrankwahlDisplayStopTime: not null }) ? $"{e.FreieSchrankwahlDisplayStartTime.Value:HH\\:mm}-{e.FreieSchrankwahlDisplayStopTime.Value:HH\\:mm}" : null);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Servicekomponente, L10n.Servicekomponente, e => e.Servicekomponente, null, GlobalEnums.PropertyTyp.None);
            properties.AddEntityProperty(TuerkomponenteDTO.FeldId.Hotelkomponente, L10n.DBFeld.Hotelkomponente, e => e.Hotelkomponente, null, GlobalEnums.PropertyTyp.None);

            // All getters are only stored as delegates, including the async Batterietyp one; they
            // run later when a value is requested, not during this method.
            return await Task.FromResult(properties);
        }
    }
}
