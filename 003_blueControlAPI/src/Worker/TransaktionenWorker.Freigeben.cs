using blueControlAPI.Datamodell.DbModell;
using System;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Decides whether a queued transaction may be released. Only the first group is switched
        /// to OnlineFreigegeben. The last group returns true and keeps its current status.
        /// </summary>
        public static bool TransaktionFreigeben(Transaktion transaktion)
        {
            switch (transaktion.Transaktionstyp)
            {
                case TransaktionsTyp.DownSchliessmedium:
                case TransaktionsTyp.DownZeitprofil:
                case TransaktionsTyp.DownFeiertagSondertag:
                case TransaktionsTyp.DownFeiertagRegion:
                case TransaktionsTyp.DownUmschalttag:
                case TransaktionsTyp.DownAufbuchkalender:
                case TransaktionsTyp.DownTapParameter:
                case TransaktionsTyp.DownTapConfig:
                case TransaktionsTyp.DownTapDeviceData:
                case TransaktionsTyp.DownTapLockerNames:
                case TransaktionsTyp.DownDfgKalender:
                case TransaktionsTyp.DownSchliessmediumKomplett:
                case TransaktionsTyp.ReadKomponenteVn:
                case TransaktionsTyp.InitKomponenteVn:
                case TransaktionsTyp.FirmwareupdateVn:
                case TransaktionsTyp.ZkzReadInfo:
                case TransaktionsTyp.ZkzBackupConfig:
                case TransaktionsTyp.DownZkzEventKonfig:
                case TransaktionsTyp.DownZkzTuerkomponenteParameter:
                case TransaktionsTyp.ZkzDeActivateServiceMode:
                case TransaktionsTyp.ZkzEnsureComponentIsOnSystem:
                case TransaktionsTyp.ZkzReplaceMainModule:
                case TransaktionsTyp.DownZkzParameter:
                case TransaktionsTyp.TouchTerminalAttach:
                case TransaktionsTyp.TouchTerminalRemove:
                case TransaktionsTyp.DownTouchTerminalConfig:
                case TransaktionsTyp.DownViralVirtualNetworkCommands:
                    transaktion.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
                    return true;

                // These types are never released here and the caller gets false.
                case TransaktionsTyp.DownKomponente:
                case TransaktionsTyp.DownBerechtigungKomplett:
                case TransaktionsTyp.WriteActorConfig:
                    return false;

                case TransaktionsTyp.Default:
                case TransaktionsTyp.DownBerechtigung:
                case TransaktionsTyp.DownBerechtigungIdentmedium:
                case TransaktionsTyp.DownZkz:
                case TransaktionsTyp.DownBsBefehl:
                    return true;

                // Any type not listed throws, so a new TransaktionsTyp member must be added to one
                // of the groups above.
                default:
                    throw new ArgumentOutOfRangeException(nameof(transaktion), $"Unhandled {nameof(transaktion)}.{nameof(transaktion.Transaktionstyp)}: {transaktion.Transaktionstyp} ({transaktion.Transaktionstyp:D})");
            }
        }

        /// <summary>
        /// Get the data of a down-transaktion of a component
        /// </summary>
        /// <param name="oldFieldValue">old data from Tuerkomponente for transaktion-data</param>
        /// <param name="newFieldValue">new data from Tuerkomponente for transaktion-data</param>
        /// <param name="initComponent">indicates a init-Transaktion</param>
        internal static string BuildDownKomponenteData(object? oldFieldValue, object? newFieldValue, bool initComponent = false)
        {
            // Forces a result even when old and new values match, so this overload always yields
            // data.
            BuildDownKomponenteData(oldFieldValue, newFieldValue, initComponent, true, out string result);
            return result;
        }

        /// <summary>
        /// Erzeugt die Daten einer Komponenten-Down-Transaktion aus den alten und neuen Feldwerten einer Tuerkomponente
        /// </summary>
        /// <param name="oldFieldValue">alter Wert (aus der Datenbank) des Felds der Komponente aus <paramref name="newFieldValue"/></param>
        /// <param name="newFieldValue">der neue übergebene Feldwert der Tuerkomponente</param>
        /// <param name="initComponent">für eine Init-Transaktion übergeben</param>
        /// <param name="transaktionAufJedenFallErzeugen">bei <see langword="false"/>, wird <see langword="false"/> geliefert wenn die Daten unverändert sind</param>
        /// <param name="data">Die Transaktionsdaten, mit Init-Suffix bzw. mit dem alten Wert wenn alt und neu abweichen</param>
        /// <returns><see langword="false"/> falls die Daten unverändert sind und da demnach <paramref name="transaktionAufJedenFallErzeugen"/> nicht gesetzt wurde.</returns>
        internal static bool BuildDownKomponenteData(object? oldFieldValue, object? newFieldValue, bool initComponent, bool transaktionAufJedenFallErzeugen, out string data)
        {
            // Null and a null ToString() both become an empty string, so null and "" count as the
            // same value in the comparison below.
            data = (newFieldValue is null ? null : newFieldValue.ToString()) ?? string.Empty;
            if (initComponent)
            {
                // Suffix hinzufügen um die Init-Transaktion zu markieren
                data += KomponentTransaktionDataInitPostfix;
            }
            else
            {
                // alten Wert an TransaktionsDaten hängen zwecks rückgängig machen falls noch offen
                string oldFieldValueString = (oldFieldValue is null ? null : oldFieldValue.ToString()) ?? string.Empty;
                // Ordinal string comparison, so values that differ only in case or culture still
                // count as changed and get the old value appended.
                if (!string.Equals(data, oldFieldValueString, StringComparison.Ordinal))
                {
                    // Data then reads "new;old", for example new 5 and old 3 give "5;3". The
                    // appended old value lets a still-open transaction be reverted.
                    data += $";{oldFieldValueString}";
                }
                else if (!transaktionAufJedenFallErzeugen)
                {
                    // Only a non-init call with unchanged values returns false here. Init calls
                    // and forced calls always return true.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Build down transactions to update the pins of all identification media on the specified component
        /// </summary>
        /// <param name="tuerkomponente">the reader component</param>
        /// <returns><see langword="false"/> if no aktor belongs to the component, otherwise <see langword="true"/></returns>
        internal async Task<bool> ErzeugePinTerminalUpdateTransaktionenAsync(Tuerkomponente tuerkomponente)
        {
            // Throws before the database lookup, which makes the later null check on
            // tuerkomponente always true.
            ArgumentNullException.ThrowIfNull(tuerkomponente);

            var projektaktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
            if (projektaktor is null)
            {
                // A component without an actor gets no transactions at all, not even the touch
                // terminal config.
                return false;
            }

            // update touch terminal config
            if (tuerkomponente.Bauform == Bauformen.Aufbuchleser || 
                (tuerkomponente is not null && tuerkomponente.Bauform == Bauformen.Onlineleser && tuerkomponente.ZkzId is not null && tuerkomponente.ZkzModulAdresse is not null))
            {
                // An Aufbuchleser qualifies without a ZKZ or module address, so ZkzId may be null
                // in this call.
                var ttucUpdateTransaktion = await BuildDownTouchTerminalConfigTransaktionAsync(projektaktor.Id, tuerkomponente.ZkzId);
                // The status is adjusted before the add, so the transaction is stored with its
                // final status.
                UpdateStatusIfOnlineKomponente(tuerkomponente, ttucUpdateTransaktion);
                await _transaktionManager.AddAsync(ttucUpdateTransaktion, _apiEnvironment.GetUserPrincipal());
            }

            // Loaded once for all media. If none have an active PIN, only the config transaction
            // is queued and the method still returns true.
            var schliessmedienWithPin = await _schliessmedienManager.GetAllIdentificationMediaWithPinActiveAsync();

            foreach (var identmedium in schliessmedienWithPin)
            {
                switch (tuerkomponente.Bauform)
                {
                    // The transactions returned by these calls are not used here.
                    case Bauformen.Onlineleser:
                        var transaktionenFuerZkz = await ErzeugeDownSchliessmediumTransaktionenFuerZkzsAsync(identmedium.Id, [DownSchliessmediumTransaktionsArt.Pin]);
                        break;
                    case Bauformen.Aufbuchleser:
                        var transaktionenFuerAufbuchleser = await ErzeugeVnSchliessmedienTransaktionenAsync(identmedium, [DownSchliessmediumTransaktionsArt.Pin], false);
                        break;

                    default:
                        // Any Bauform other than Onlineleser or Aufbuchleser throws only when at
                        // least one PIN medium exists. By then the config transaction may already
                        // have been added.
                        throw new NotSupportedException("Unsupported parent component type for pin transactions.");
                }
            }

            return true;
        }
    }
}
