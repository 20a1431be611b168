using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Tuerkomponenten;
using blueControlAPI.SignalR.Progress;
using Google.Protobuf;
using Microsoft.EntityFrameworkCore;
using Serilog;
using Serilog.Context;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Worker.Tuerkomponenten
{
    /// <summary>
    /// Brings a defective offline door component back into service. It validates the stored
    /// component, checks that the connected device is that component, takes over its battery data,
    /// reinitializes it and writes a battery history entry.
    /// </summary>
    public class ReactivateTuerkomponenteWorker : TuerkomponentenWorker, IReactivateTuerkomponenteWorker
    {
        #region Attributes
        /// <summary>
        /// Liefert die aktuelle Zeit
        /// </summary>
        private TimeProvider _timeProvider;

        /// <summary>
        /// Chef der BlueControl-Türkomponentenbatterielevelhistorie
        /// </summary>
        private ITuerkomponentenBatterieHistorieManager _bchManager;

        /// <summary>
        /// Chef der BlueControl-Türkomponenten
        /// </summary>
        private ITuerkomponentenManager _tkManager;
        #endregion

        #region Constructor
        public ReactivateTuerkomponenteWorker(
            IApiEnvironment apiEnvironment,
            ICommConnectionWorker commConnectionWorker,
            ICommTuerkomponentenWorker commTuerkomponentenWorker,
            IFirmwareupdatesManager firmwareupdatesManager,
            TimeProvider timeProvider,
            ITuerkomponentenBatterieHistorieManager tuerkomponentenBatterieHistorieManager,
            ITuerkomponentenManager tuerkomponentenManager)
            : base(apiEnvironment, commConnectionWorker, commTuerkomponentenWorker, firmwareupdatesManager)
        {
            _timeProvider = timeProvider;
            _bchManager = tuerkomponentenBatterieHistorieManager;
            _tkManager = tuerkomponentenManager;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reaktiviert eine defekte Türkomponente. In Abhängigkeit vom Komponententyp
        /// sind unterschiedliche Schritte notwendig. Die defekte Türkomponente soll auf ein BlueControl-Legic oder BlueControl-UHF-Medium
        /// mit gleicher WHU-Adresse programmiert werden
        /// </summary>
        /// <param name="tuerkomponenteId">ID der Türkomponente, die reaktiviert werden soll</param>
        /// <param name="onProgressStep">Delegat-Methode, wenn nach jedem Prozessschritt eine Rückmeldung kommen soll</param>
        /// <returns></returns>
        public async Task ReactivateDefectComponentAsync(long tuerkomponenteId, Func<ProgressStep, Task> onProgressStep)
        {
            // A missing component ends the call with ObjectNotFound before any device
            // communication takes place.
            Tuerkomponente tuerkomponente = await _tkManager.GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound();
            // Eligibility is checked before the device is read, so an ineligible component never
            // triggers communication with the connected device.
            ValidateIfReactivationIsPossible(tuerkomponente);

            Benutzer user = ApiEnvironment.GetUser();
            // Reads whichever component is currently connected in the caller's session. This may
            // be a different door than the one requested, which is why the next step compares the
            // two.
            CommTuerkomponenteDTO connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(user, ApiEnvironment.GetUserSessionId());
            // Must run before the copy below. Otherwise battery and access attempt data from a
            // wrong device would be taken over into this component.
            ValidateIfConnectedComponentIsExpectedTuerkomponente(connectedComponent, tuerkomponente);

            // Runs before initialization, so the initialization works with the connected device's
            // values. The history entry below also relies on this copied BatterieRestkapazitaet.
            CopyConnectedComponentBatteryAndAccessAttemptsInfosToTuerkomponente(tuerkomponente, connectedComponent);

            // Türkomponente muss Offline-Türkomponente sein, um andere Türkomponentenbauformen von der Reaktivierung auszuschließen
            await _tkManager.TuerkomponenteInitialisierenAsync(
                tuerkomponente: tuerkomponente,
                principal: ApiEnvironment.GetUserPrincipal(), // User muss Berechtigung zur Initialisierung von Offline-Türkomponente haben
                deletePermissionsOfExistingTuerkomponente: false,
                onProgressStep: onProgressStep);

            // Batterielevelhistorie für Türkomponente ablegen: Neue Batterie eingesetzt (auf 100 % kommt die Batterieaufladung beim nächsten Öffnungsversuch)
            await _bchManager.AddAsync(new TuerkomponentenBatterieHistorie
            {
                TuerkomponenteId = tuerkomponente.Id,
                EventErzeugt = _timeProvider.GetUtcNow().UtcDateTime, // Zeitstempel des Servers verwenden und nicht Uhrzeit aus Datenbank
                Restkapazitaet = tuerkomponente.BatterieRestkapazitaet ?? 100, // Falls NULL, hat die Einheit vorher kein Türkomponentenbatterieleveländerung unterstützt, sodass hier 100% eingetragen werden
                InnenwiderstandKritisch = false,
                LebensdauerUeberschritten = false,
                KapazitaetVerbraucht = false,
                BatterietypId = tuerkomponente.BatterietypId
            }, ApiEnvironment.GetUserPrincipal());
        }

        /// <summary>
        /// Prüft, ob die Türkomponente reaktiviert werden kann, und blockiert die Aktion andernfalls
        /// </summary>
        /// <param name="tuerkomponente">Türkomponente, die reaktiviert werden soll</param>
        internal void ValidateIfReactivationIsPossible(Tuerkomponente tuerkomponente)
        {
            // A null Defekt counts as not defective, so only an explicit true lets the
            // reactivation continue.
            if (!(tuerkomponente.Defekt ?? false))
            {
                throw new TuerkomponenteIsNotDefect();
            }

            if (tuerkomponente.OnlineKomponente || tuerkomponente.Bauform.GetValueOrDefault() == TuerkomponenteDTO.Bauformen.Offlineleser)
            {
                throw new TuerkomponenteReactivationNotPossible(TuerkomponenteDTO.BauformUebersetzen(tuerkomponente.Bauform, ApiEnvironment.Loc), null);
            }

            // A component that references a service component is rejected, even if it is defective
            // and of a permitted type.
            if (tuerkomponente.ServiceTuerkomponenteId.HasValue)
            {
                throw new TuerkomponenteIsServiceTuerkomponente();
            }
        }

        /// <summary>
        /// Prüft, ob die verbundene Türkomponente die verbundene ist, die gewünscht ist
        /// </summary>
        /// <param name="connectedComponent">Verbundene Komponente</param>
        /// <param name="tuerkomponente">Erwartete Türkomponente</param>
        /// <exception cref="CommWrongDoorConnected">Ausnahme, wenn falsche Türkomponente mit Gerät verbunden ist</exception>
        internal static void ValidateIfConnectedComponentIsExpectedTuerkomponente(CommTuerkomponenteDTO connectedComponent, Tuerkomponente tuerkomponente)
        {
            // The WHU ID is the only identity check. Any other difference between the connected
            // device and the stored component is not detected here.
            if (connectedComponent.LanbeNex != tuerkomponente.LanbeNex)
            {
                throw new CommWrongDoorConnected();
            }
        }
        #endregion
    }
}
