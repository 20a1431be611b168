using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// Access control centre (ZKZ). Standort, Kommunikationsgeraet, Modulanzahl and
    /// AvailableModuleAddresses are filled by the manager, not by the mapping.
    /// </summary>
    public class ZkzDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// Stored as a number; the order matters, because callers compare with &lt; and &gt;= to
        /// learn whether a module is present.
        /// </summary>
        public enum Ausfuehrung
        {
            NurHauptmodul = 0,
            EinZusatzmodul = 1,
            ZweiZusatzmodule = 2,
            DreiZusatzmodule = 3
        }

        public enum FeldId : ushort
        {
            Auswahl = 0,
            Bezeichnung,
            LanbeNex,
            Standort,
            Aktiv,
            Bemerkungen,
            Geaendert
        }

        public string Bezeichnung { get; set; } = string.Empty;
        public string? Bemerkungen { get; set; }
        public string? Produktname { get; set; }
        public uint LanbeNex { get; set; }

        public long StandortId { get; set; }
        public StandortDTO? Standort { get; set; }

        public string? IpOrHost { get; set; }
        public int? Port { get; set; }
        public long? KommunikationsgeraetId { get; set; }
        public KommunikationsgeraetDTO? Kommunikationsgeraet { get; set; }

        public bool Aktiv { get; set; }
        public bool IstAufAnlage { get; set; }
        public bool InitialsynchronisierungErfolgt { get; set; }
        public string? MacAdresse { get; set; }

        public bool FirmwareupdateAvailable { get; set; }
        public string? Hardwareversion { get; set; }
        public string? Firmwareversion { get; set; }
        public string? Bootloaderversion { get; set; }

        /// <summary>
        /// The additional modules; never null, a module that is not fitted has empty values.
        /// </summary>
        public ZkzModul1 Modul1 { get; set; } = new ZkzModul1();
        public ZkzModul2 Modul2 { get; set; } = new ZkzModul2();
        public ZkzModul3 Modul3 { get; set; } = new ZkzModul3();

        public Ausfuehrung AusfuehrungCbNr { get; set; } = Ausfuehrung.NurHauptmodul;

        public DateTime? LetzteSwZeit { get; set; }
        public DateTime? LetzteFeiertagZeit { get; set; }
        public DateTime? LetzterKontakt { get; set; }
        public int? ReadEventsPollingDelayMilliseconds { get; set; }
        public DateTime? ServiceModeActiveUntil { get; set; }

        /// <summary>
        /// Number of bus addresses of the fitted modules (two per module).
        /// </summary>
        public int Modulanzahl { get; set; }

        /// <summary>
        /// Module addresses from 1 to Modulanzahl that no door component uses yet.
        /// </summary>
        public List<int>? AvailableModuleAddresses { get; set; }

        public long? TuerId { get; set; }
        public List<long>? TuerkomponentenIds { get; set; }
    }
}
