/*
 * Turns a change to one door component into a stream of downstream transactions, with one
 * candidate for each value of DownKomponenteTransaktionsArt. For each kind, the local
 * GetConfigRecord takes the new and old setting from the two entities, plus a flag that forces a
 * transaction. A kind is skipped when its guard fails, or when its new value is null and the flag
 * is not set. The remaining kinds go to CreateDownKomponenteTransactionAsync together with the
 * actor id, the change version and whether the component is being created, and each non-null
 * result is yielded. The three flags computed at the start are shared by the loop and by the local
 * function.
 */
using System;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
    /// <summary>
    /// Yields the transactions for one component change. As an async iterator it runs nothing until
    /// enumerated, and it awaits one kind at a time, so results arrive in enum order. kompEntityAlt
    /// may be null, which means the component is new. kompEntityNeu is dereferenced at once and
    /// must not be null. refAktorId and aenderungsVersion are passed unchanged to each
    /// CreateDownKomponenteTransactionAsync call.
    /// </summary>
    public async IAsyncEnumerable<Transaktion> CreateKomponenteTransactionsAsync(
        Tuerkomponente kompEntityAlt, Tuerkomponente kompEntityNeu,
        long refAktorId, int aenderungsVersion)
    {
        // A null old entity marks a creation. Besides setting this flag, it makes most old values
        // below null, and it forces the Dauerstromzeitprofil transaction.
        bool dbEntrieIsCreate = kompEntityAlt == null;
        // A null MitDauerfreigabe counts as false. This line dereferences kompEntityNeu, so a null
        // new entity fails here on first enumeration, before any guard below can check it.
        bool dfgNow = kompEntityNeu.MitDauerfreigabe ?? false;
        // This is true whenever the new entity has MitDauerfreigabe or the old one had it. Old
        // true and new false gives false || true = true; old false and new false gives false. It
        // gates ArtDauerfreigabe and the Dfg* kinds, so those are still sent when MitDauerfreigabe
        // is switched off.
        bool dfgChanged = dfgNow || dfgNow != (kompEntityAlt?.MitDauerfreigabe ?? false);
        // Every enum value is a candidate. Enum.GetValues returns them sorted by value, which sets
        // the order of the yielded transactions.
        foreach (var transArt in Enum.GetValues<DownKomponenteTransaktionsArt>())
        {
            (object dbNewRecord, object? dbOldRecord, bool forceTransaction) = GetConfigRecord(transArt);
            // Skips a kind whose new value is null when nothing forces it. This covers failed
            // guards, which fall to the default arm (null, null, false), as well as unset nullable
            // settings. Forced kinds go on even with a null new value: a Dauerstromzeitprofil
            // whose id changes from 5 to null gives new null and force 5 != null = true, so it is
            // not skipped.
            if (dbNewRecord == null && !forceTransaction)
                continue;

            // Both settings arrive boxed as object, so one call handles every kind. The callee
            // also gets whether this is a creation and whether the kind was forced.
            var newTransObj = await CreateDownKomponenteTransactionAsync(
                kompEntityNeu, transArt,
                dbOldRecord, dbNewRecord,
                refAktorId, aenderungsVersion, dbEntrieIsCreate, forceTransaction);
            // A null result yields nothing for this kind, so the stream can be shorter than the
            // enum, or empty.
            if (newTransObj != null)
                yield return newTransObj;
        }

        (object dbConfigRecord, object? dbOldConfigRecord, bool forceTransaction) GetConfigRecord(DownKomponenteTransaktionsArt transArt)
        {
            (object dbConfigRecord, object? dbOldConfigRecord, bool forceTransaction) result = transArt switch
            {
                DownKomponenteTransaktionsArt.AnzahlVerwendeteAktoren when kompEntityNeu != null &&
                                                                           kompEntityNeu.Bauform == TuerkomponenteDTO.Bauformen.Offlineleser => (kompEntityNeu.AnzahlVerwendeteAktoren, kompEntityAlt?.AnzahlVerwendeteAktoren, false),
                DownKomponenteTransaktionsArt.Freigabezeit => (kompEntityNeu.Freigabezeit, kompEntityAlt?.Freigabezeit, false),
                DownKomponenteTransaktionsArt.Freigabezeit2 => (kompEntityNeu.Freigabezeit2, kompEntityAlt?.Freigabezeit2, false),
                DownKomponenteTransaktionsArt.UseKeyUnlockTime => (kompEntityNeu.UseKeyUnlockTime, kompEntityAlt?.UseKeyUnlockTime, false),
                DownKomponenteTransaktionsArt.DefaultStatusAktor1 when kompEntityNeu != null &&
                                                                       kompEntityNeu.Bauform == TuerkomponenteDTO.Bauformen.Offlineleser &&
                                                                       kompEntityNeu.AktorenList != null && kompEntityNeu.AktorenList.Count >= 1 => (
                    kompEntityNeu.AktorenList[0].KonfigurationCbNr,
                    kompEntityAlt is { AktorenList: { Count: >= 1 } } ? kompEntityAlt.AktorenList[0].KonfigurationCbNr : default,
                    false),
                DownKomponenteTransaktionsArt.DefaultStatusAktor2 when kompEntityNeu != null &&
                                                                       kompEntityNeu.Bauform == TuerkomponenteDTO.Bauformen.Offlineleser &&
                                                                       kompEntityNeu.AktorenList != null && kompEntityNeu.AktorenList.Count >= 2 => (
                    kompEntityNeu.AktorenList[1].KonfigurationCbNr,
                    kompEntityAlt is { AktorenList: { Count: >= 2 } } ? kompEntityAlt.AktorenList[1].KonfigurationCbNr : default,
                    false),
                DownKomponenteTransaktionsArt.Dauerfreigabe when dfgNow => (kompEntityNeu.Betriebsart, kompEntityAlt?.Betriebsart, false),
                DownKomponenteTransaktionsArt.PraesenzberechtigungAktiv when kompEntityNeu.MitPraesenzberechtigung ?? false => (kompEntityNeu.Betriebsart, kompEntityAlt?.Betriebsart, false),
                DownKomponenteTransaktionsArt.Praesenzzeit when
                    kompEntityNeu is { MitPraesenzberechtigung: true, Betriebsart: TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung } => (
                    kompEntityNeu.Praesenzzeit,
                    kompEntityAlt?.Praesenzzeit,
                    false),
                DownKomponenteTransaktionsArt.Praesenzzeit when (kompEntityAlt is
                                                                { Betriebsart: TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung } && // beim alten war auch mal eine Praesenzberechtigung eingetragen und
                                                                 kompEntityNeu is
                                                                 {
                                                                     // This second Praesenzzeit arm covers a switch away
                                                                     // from Praesenzberechtigung while MitDauerfreigabe
                                                                     // stays true: the old Betriebsart is
                                                                     // Praesenzberechtigung and the new one is
                                                                     // EmaBerechtigung or Standard. It sends the constant
                                                                     // 1 as the new value, with the old Praesenzzeit as
                                                                     // the old value. The two Praesenzzeit arms cannot
                                                                     // both match, because they need different new
                                                                     // Betriebsart values. If neither arm matches,
                                                                     // Praesenzzeit falls to the default and is skipped.
                                                                     MitDauerfreigabe: true,
                                                                     // neue Komponente soll kein Pr.. (mehr) haben aber Dauerfreigabe ist noch gegeben
                                                                     Betriebsart: TuerkomponenteDTO.Betriebsarten.EmaBerechtigung or TuerkomponenteDTO.Betriebsarten.Standard
                                                                 }) => (
                    1,//optimalerweise wäre hier 0 aber da das für die Logik des WHC nicht relevant ist, machen wir keine extra Abfrage woher die Schleife kommt und setzen einfach 1 da wahrscheinlich 1 im Normalfall gesetzt ist
                    kompEntityAlt.Praesenzzeit,
                    false),
                DownKomponenteTransaktionsArt.EmaAngebunden => (kompEntityNeu.Betriebsart, kompEntityAlt?.Betriebsart, false),
                DownKomponenteTransaktionsArt.EmaUmschaltungPraesenzzeit => (kompEntityNeu.EmaUmschaltungPraesenzzeitMs, kompEntityAlt?.EmaUmschaltungPraesenzzeitMs, false),
                DownKomponenteTransaktionsArt.EmaUmschaltmodus => (kompEntityNeu.EmaUmschaltmodusCbNr, kompEntityAlt?.EmaUmschaltmodusCbNr, false),
                DownKomponenteTransaktionsArt.EmaPulslaenge => (kompEntityNeu.EmaPulslaengeMs, kompEntityAlt?.EmaPulslaengeMs, false),
                DownKomponenteTransaktionsArt.EmaUmschaltzeit => (kompEntityNeu.EmaUmschaltzeitMs, kompEntityAlt?.EmaUmschaltzeitMs, false),
                DownKomponenteTransaktionsArt.EmaPegelWennScharfgeschaltet => (kompEntityNeu.EmaPegelWennScharfgeschaltetCbNr, kompEntityAlt?.EmaPegelWennScharfgeschaltetCbNr, false),
                DownKomponenteTransaktionsArt.EmaPegelBeiAlarm => (kompEntityNeu.EmaPegelBeiAlarmCbNr, kompEntityAlt?.EmaPegelBeiAlarmCbNr, false),
                DownKomponenteTransaktionsArt.EmaPegelWennScharfschaltbereit => (kompEntityNeu.EmaPegelWennScharfschaltbereitCbNr, kompEntityAlt?.EmaPegelWennScharfschaltbereitCbNr, false),
                DownKomponenteTransaktionsArt.ArtDauerfreigabe when dfgChanged => (kompEntityNeu.ArtDauerfreigabeCbNr, kompEntityAlt?.ArtDauerfreigabeCbNr, false),
                DownKomponenteTransaktionsArt.Dauerstromzeitprofil => (
                    kompEntityNeu.ZeitprofildauerfreigabeId, kompEntityAlt?.ZeitprofildauerfreigabeId,
                    kompEntityAlt == null || kompEntityNeu.ZeitprofildauerfreigabeId != kompEntityAlt.ZeitprofildauerfreigabeId),
                DownKomponenteTransaktionsArt.DfgPraesenzAbsenzzeit when dfgChanged => (kompEntityNeu.DfgPraesenzAbsenzzeit, kompEntityAlt?.DfgPraesenzAbsenzzeit, false),
                DownKomponenteTransaktionsArt.DfgPraesenzNachlaufzeit when dfgChanged => (kompEntityNeu.DfgPraesenzNachlaufzeit, kompEntityAlt?.DfgPraesenzNachlaufzeit,
                    kompEntityAlt is { DfgPraesenzNachlaufzeit: not null, ArtDauerfreigabeCbNr: TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe } &&
                    kompEntityNeu.ArtDauerfreigabeCbNr != TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe
                ),
                DownKomponenteTransaktionsArt.DfgPraesenzSignalInterval when dfgChanged =>
                    (kompEntityNeu.DfgPraesenzSignalInterval, kompEntityAlt?.DfgPraesenzSignalInterval,
                     kompEntityAlt is { } alt && (kompEntityNeu.DfgPraesenzSignalAktiv != alt.DfgPraesenzSignalAktiv ||
                                                (alt.DfgPraesenzSignalInterval is not null && alt.ArtDauerfreigabeCbNr == TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe && kompEntityNeu.ArtDauerfreigabeCbNr != TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe) ||
                                                (alt.DfgPraesenzNachlaufzeit is null && kompEntityNeu.DfgPraesenzNachlaufzeit is not null && kompEntityNeu.ArtDauerfreigabeCbNr == TuerkomponenteDTO.DauerfreigabeModi.Praesenzdauerfreigabe))),
                DownKomponenteTransaktionsArt.DfgRelativeAbschaltzeit when dfgChanged => (kompEntityNeu.DfgRelativeAbschaltzeit, kompEntityAlt?.DfgRelativeAbschaltzeit, false),
                DownKomponenteTransaktionsArt.DfgUseCalendar => (kompEntityNeu.DfgKalenderId is not null, kompEntityAlt?.DfgKalenderId is not null, false),
                DownKomponenteTransaktionsArt.DisableGueltigBis => (kompEntityNeu.DisableGueltigBis, kompEntityAlt?.DisableGueltigBis, false),
                DownKomponenteTransaktionsArt.DisableGueltigBisFuerPoweradapterschliessung => (kompEntityNeu.DisableGueltigBisFuerPoweradapterschliessung, kompEntityAlt?.DisableGueltigBisFuerPoweradapterschliessung, false),
                DownKomponenteTransaktionsArt.MitAkustischerSignalisierung => (kompEntityNeu.MitAkustischerSignalisierung, kompEntityAlt?.MitAkustischerSignalisierung, false),
                DownKomponenteTransaktionsArt.EreignissetransportVn => (kompEntityNeu.EreignisseTransport, kompEntityAlt?.EreignisseTransport, false),
                DownKomponenteTransaktionsArt.EreignisseAus => (kompEntityNeu.EreignisseAus, kompEntityAlt?.EreignisseAus, false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlMode => (
                    (int?)kompEntityNeu.FreieSchrankwahlModeCbNr,
                    (int?)kompEntityAlt?.FreieSchrankwahlModeCbNr,
                    false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlAutoOpenOrLockRelativeMinutes => (kompEntityNeu.FreieSchrankwahlAutoOpenOrLockRelativeMinutes, kompEntityAlt?.FreieSchrankwahlAutoOpenOrLockRelativeMinutes, false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlAutoOpenOrLockFixedMinuteOfDay => (kompEntityNeu.FreieSchrankwahlAutoOpenOrLockFixedTime, kompEntityAlt?.FreieSchrankwahlAutoOpenOrLockFixedTime, false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayMode => (
                    (int?)kompEntityNeu.FreieSchrankwahlDisplayMode,
                    (int?)kompEntityAlt?.FreieSchrankwahlDisplayMode,
                    false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayIntervalSeconds => (kompEntityNeu.FreieSchrankwahlDisplayIntervalSeconds, kompEntityAlt?.FreieSchrankwahlDisplayIntervalSeconds, false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayStartMinuteOfDay => (kompEntityNeu.FreieSchrankwahlDisplayStartTime, kompEntityAlt?.FreieSchrankwahlDisplayStartTime, false),
                DownKomponenteTransaktionsArt.FreieSchrankwahlDisplayStopMinuteOfDay => (kompEntityNeu.FreieSchrankwahlDisplayStopTime, kompEntityAlt?.FreieSchrankwahlDisplayStopTime, false),
                DownKomponenteTransaktionsArt.BatterieManagement => (kompEntityNeu.MitBatteriemanagement, kompEntityAlt?.MitBatteriemanagement, false),
                DownKomponenteTransaktionsArt.PassivZylinder when TuerkomponentenManager.CanBePassiveCylinder(kompEntityNeu) == FeatureCheckResult.Supported =>
                    (kompEntityNeu.PassivZylinder, kompEntityAlt?.PassivZylinder ?? false, false),
                DownKomponenteTransaktionsArt.KomponentenName => (kompEntityNeu.KomponentenId, kompEntityAlt != null ? kompEntityNeu.KomponentenId : null, false),
                DownKomponenteTransaktionsArt.SupportAccessWithVersionControl => (kompEntityNeu.Hotelkomponente, kompEntityAlt?.Hotelkomponente ?? false, false),
                _ => (null!, null, false)
            };
            // Forced kinds are these. Dauerstromzeitprofil is forced on creation or when its id
            // changes. Provided dfgChanged holds, DfgPraesenzNachlaufzeit and
            // DfgPraesenzSignalInterval are forced when an existing old value leaves
            // Praesenzdauerfreigabe. DfgPraesenzSignalInterval is also forced when
            // DfgPraesenzSignalAktiv changes, or when a Nachlaufzeit is newly set in that mode.
            // DfgUseCalendar boxes a bool, so its new value is never null and it always reaches
            // the call. KomponentenName passes the new KomponentenId as the old value too whenever
            // an old entity exists.
            return result;
        }
    }
}
