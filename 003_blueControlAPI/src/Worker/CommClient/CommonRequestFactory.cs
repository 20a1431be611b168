/*
 * Builds WhComm door-component configuration messages from Tuerkomponente data.
 * PermanentUnlockingConfigAsync combines the four Parameter helpers into one
 * PermanentUnlockingConfig. Only the time-profile lookup is asynchronous, and it resolves a
 * manager from IApiEnvironment. EmaConfig and FreeChoiceOfLockerConfig copy nullable component
 * fields onto protocol fields and fill in defaults where a value is missing. Numbers are narrowed
 * to byte or ushort by saturating, except the time-profile number, which is checked and throws on
 * overflow.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Worker.Comm;
using blueControlAPI.WhComm.Common;
using blueControlAPI.WhComm.Door;

namespace blueControlAPI.Worker.CommClient;

public static class CommonRequestFactory
{
    public static class Parameter
    {
        /// <summary>
        /// TK mit "MitDauerfreigabe = true" und aktuellem Betrieb "Öffnung" (Dauerfreigabe) oder "EmaBerechtigung" 
        /// </summary>
        public static bool GetPermanentUnlocking(ITuerkomponentePermanentUnlockingConfig? tuerkomponente)
        {
            // The property pattern is false for a null component, so it yields true only when
            // MitDauerfreigabe is true and Betriebsart is Standard or EmaBerechtigung.
            bool permanentUnlocking = tuerkomponente is
            {
                MitDauerfreigabe: true,
                Betriebsart: TuerkomponenteDTO.Betriebsarten.Standard or TuerkomponenteDTO.Betriebsarten.EmaBerechtigung
            };
            return permanentUnlocking;
        }

        public static byte GetSignalingInterval(ITuerkomponentePermanentUnlockingConfig tuerkomponente)
        {
            // An active presence signal forces 1 second. Otherwise the value is the first non-null
            // of Nachlaufzeit and SignalInterval, or 0. Example: signal not active, Nachlaufzeit
            // null, SignalInterval 300, gives 300, which saturates to 255.
            var intervalSec = tuerkomponente.DfgPraesenzSignalAktiv == true ? 1 : (tuerkomponente.DfgPraesenzNachlaufzeit ?? tuerkomponente.DfgPraesenzSignalInterval ?? 0);// DFG da hier wirklich nur dieses Feature steuert
            return byte.CreateSaturating(intervalSec);
        }

        public static async Task<ushort> GetTimeProfileAsync(IApiEnvironment apiEnvironment, ITuerkomponentePermanentUnlockingConfig tuerkomponente)
        {
            // Without a time-profile id the result is 0, and no manager is resolved or queried.
            if (tuerkomponente.ZeitprofildauerfreigabeId is not { } zeitprofilId)
            {
                return 0;
            }

            var componentGridManager = apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
            var timeProfileNr = await componentGridManager.GetZeitprofilNrForTuerkomponenteAsync(zeitprofilId, tuerkomponente.Id);
            // CreateChecked throws OverflowException for a profile number below 0 or above 65535
            // instead of clamping it.
            return ushort.CreateChecked(timeProfileNr);
        }

        public static ushort GetControlTimeMs(ITuerkomponentePermanentUnlockingConfig? tuerkomponente)
        {
            // Presence time counts only in Praesenzberechtigung mode. A null component, any other
            // mode or a missing Praesenzzeit gives the 1000 ms default.
            var praesenzZeit = tuerkomponente?.Betriebsart == TuerkomponenteDTO.Betriebsarten.Praesenzberechtigung
                    ? tuerkomponente.Praesenzzeit
                    : null;
            int praesenzZeitMs = praesenzZeit.HasValue ? praesenzZeit.Value * 1000 : 1000;

            // Seconds are turned into milliseconds and then clamped. Example: Praesenzzeit 90
            // gives 90000, which saturates to 65535, and a negative value gives 0.
            return ushort.CreateSaturating(praesenzZeitMs);
        }
    }

    public static async Task<PermanentUnlockingConfig> PermanentUnlockingConfigAsync(IApiEnvironment apiEnvironment, ITuerkomponentePermanentUnlockingConfig tuerkomponente)
    {
        // GetSignalingInterval and GetTimeProfileAsync read tuerkomponente without a null check,
        // so this method needs a non-null component.
        var permanentUnlocking = Parameter.GetPermanentUnlocking(tuerkomponente);
        var signalInterval = Parameter.GetSignalingInterval(tuerkomponente);
        var tga = await Parameter.GetTimeProfileAsync(apiEnvironment, tuerkomponente);
        var controlTimeMs = Parameter.GetControlTimeMs(tuerkomponente);

        return new PermanentUnlockingConfig
        {
            PermanentUnlocking = permanentUnlocking, // bmb
            SignalingInterval = signalInterval, // bge
            Tga = tga, // Tga
            ControlTimeMs = controlTimeMs, // Spe
        };
    }

    public static EmaConfig EmaConfig(Tuerkomponente tuerkomponente)
    {
        // Each enum value is cast by its number from the DTO enum to the protocol enum, so the two
        // must keep matching values. Missing values default to alarm NoChange, armed High,
        // arming-possible NoChange, a 2000 ms pulse, 5000 ms toggle time and Puls mode.
        return new EmaConfig
        {
            LevelDefinitionAlarm = (EmaConfig.Types.EmaPegel)(tuerkomponente.EmaPegelBeiAlarmCbNr ?? TuerkomponenteDTO.EmaPegelAlarm.NoChange),
            LevelDefinitionArmed = (EmaConfig.Types.EmaPegel)(tuerkomponente.EmaPegelWennScharfgeschaltetCbNr ?? TuerkomponenteDTO.EmaPegelScharfgeschaltet.High),
            LevelDefinitionArmingPossible = (EmaConfig.Types.EmaPegel)(tuerkomponente.EmaPegelWennScharfschaltbereitCbNr ?? TuerkomponenteDTO.EmaPegelScharfschaltbereit.NoChange),
            PulseTimeMs = tuerkomponente.EmaPulslaengeMs ?? 2000,
            ToggleControlTimeMs = tuerkomponente.EmaUmschaltzeitMs ?? 5000,
            ToggleMode = (EmaConfig.Types.EmaToggleMode)(tuerkomponente.EmaUmschaltmodusCbNr ?? TuerkomponenteDTO.EmaUmschaltmodus.Puls),
            ToggleRequestPresenceTimeMs = tuerkomponente.EmaUmschaltungPraesenzzeitMs is > 0 ? (uint)tuerkomponente.EmaUmschaltungPraesenzzeitMs : 3000,
        };
    }

    public static FreeChoiceOfLockerConfig? FreeChoiceOfLockerConfig(Tuerkomponente tuerkomponente, byte maxAnzahlIdentmediumSchrankbelegungen)
    {
        // A component without free locker choice gets no config at all, so the caller has to
        // handle null.
        if (!tuerkomponente.MitFreierSchrankwahl)
        {
            return null;
        }

        // Group support stays off and all time and display fields start at 0. Only the occupation
        // limit from the caller and the mapped mode are real values here.
        FreeChoiceOfLockerConfig freeChoiceOfLockerConfig = new()
        {
            GroupSupport = false,
            Group = 0,
            MaxNumberOfOccupationsPerGroup = 0,
            MaxNumberOfOccupations = maxAnzahlIdentmediumSchrankbelegungen,
            Mode = CommTuerkomponentenWorker.ToWhCommFreeChoiceOfLockerMode(tuerkomponente.FreieSchrankwahlModeCbNr),
            AutoOpenOrBlockAbsoluteMinute = 0,
            AutoOpenOrBlockRelativeMinutes = 0,
            DisplayIntervalSecs = 0,
            DisplayStartMinuteOfDay = 0,
            DisplayStopMinuteOfDay = 0,
        };
        // In Disabled mode only the base fields are sent. The display configuration and all time fields
        // keep their defaults.
        if (freeChoiceOfLockerConfig.Mode == WhComm.Door.FreeChoiceOfLockerConfig.Types.Mode.Disabled)
        {
            return freeChoiceOfLockerConfig;
        }

        // The absolute minute is set only in the two fixed-time modes and only when a fixed time
        // exists. Otherwise it stays 0, and the value is truncated to uint.
        freeChoiceOfLockerConfig.AutoOpenOrBlockAbsoluteMinute = tuerkomponente.FreieSchrankwahlAutoOpenOrLockFixedTime is { } attempTime &&
                                                                 freeChoiceOfLockerConfig.Mode is
                                                                     WhComm.Door.FreeChoiceOfLockerConfig.Types.Mode.AutoOpenFixedTime
                                                                     or WhComm.Door.FreeChoiceOfLockerConfig.Types.Mode.AutoBlockFixedTime
            ? (uint)attempTime.TotalMinutes()
            : 0;

        // Relative minutes apply only to the relative-time open and block modes. A missing value
        // gives 0.
        freeChoiceOfLockerConfig.AutoOpenOrBlockRelativeMinutes = freeChoiceOfLockerConfig.Mode
                                                                     is WhComm.Door.FreeChoiceOfLockerConfig.Types.Mode.AutoOpenRelativeTime
                                                                     or WhComm.Door.FreeChoiceOfLockerConfig.Types.Mode.AutoBlockRelativeTime
            ? (uint)(tuerkomponente.FreieSchrankwahlAutoOpenOrLockRelativeMinutes ?? 0)
            : 0;

        // The display settings are filled for every mode except Disabled. A missing interval,
        // start or stop time becomes 0.
        freeChoiceOfLockerConfig.DisplayConfiguration = CommTuerkomponentenWorker.ToWhCommFreeChoiceOfLockerDisplayMode(tuerkomponente.FreieSchrankwahlDisplayMode);
        freeChoiceOfLockerConfig.DisplayIntervalSecs = tuerkomponente.FreieSchrankwahlDisplayIntervalSeconds ?? 0;
        freeChoiceOfLockerConfig.DisplayStartMinuteOfDay = (uint)(tuerkomponente.FreieSchrankwahlDisplayStartTime?.TotalMinutes() ?? 0);
        freeChoiceOfLockerConfig.DisplayStopMinuteOfDay = (uint)(tuerkomponente.FreieSchrankwahlDisplayStopTime?.TotalMinutes() ?? 0);

        return freeChoiceOfLockerConfig;
    }
}
