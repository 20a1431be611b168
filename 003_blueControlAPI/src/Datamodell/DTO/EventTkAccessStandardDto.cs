/*
 * Carries a standard access event as a nullable medium id, an optional count and a long list of
 * independent bool flags, with the Event link typed as the DbModell entity. No flag is derived
 * from another. Opposite pairs such as DFGAktiviert and DFGDeaktiviert, or the blocked and
 * released flags of each Aktor, can therefore hold any combination.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class EventTkAccessStandardDTO : BaseDataFieldsDTO
    {
        public long EventId { get; set; }
        public Event Event = default!;

        public int? SchliessmediumId { get; set; }
        public bool AnonymeProtokollierung { get; set; }
        /// <summary>
        /// Nullable unsigned count: null means no count was supplied, and a negative value cannot
        /// be stored.
        /// </summary>
        public uint? AnzahlSchliessungen { get; set; }
        public bool AutoDfgUmschaltung { get; set; }
        public bool SeiteDerBetaetigung { get; set; }
        public bool IsUTCZeitGueltig { get; set; }
        public bool IsLokaleZeitGueltig { get; set; }
        public bool IsSchliessmediumZeitGueltig { get; set; }
        public bool SchliessungMitVersionssteuerung { get; set; }
        public bool SchliessungMitFreierSchrankWahl { get; set; }
        public bool DFGAktiviert { get; set; }
        public bool DFGDeaktiviert { get; set; }
        public bool EMAmeldetAlarm { get; set; }
        public bool EMAaktiviert { get; set; }
        public bool EMADeaktiviert { get; set; }
        public bool EMAaktivUndKeinZutritt { get; set; }
        public bool PoweradapterSchliessung { get; set; }
        public bool AufbuchVorgangAbgeschlossen { get; set; }
        public bool SperrflagTKGesetzt { get; set; }
        public bool SperrflagSMGesetzt { get; set; }
        public bool PinFalschEingegeben { get; set; }
        public bool ImpliziteSperrung { get; set; }
        public bool FehlerBeiTransAusfuehrung { get; set; }
        /// <summary>
        /// Aktor1 and Aktor2 each carry the same three flags, and the AtLeastOneAuth flags below
        /// repeat per actor as well. The two sets are parallel properties rather than a collection,
        /// so an edit to one set has to be mirrored by hand in the other.
        /// </summary>
        public bool Aktor1ExpliziteSperrung { get; set; }
        public bool Aktor1ImpliziteSperrung { get; set; }
        public bool Aktor1Freigegeben { get; set; }
        public bool Aktor2ExpliziteSperrung { get; set; }
        public bool Aktor2ImpliziteSperrung { get; set; }
        public bool Aktor2Freigegeben { get; set; }
        public bool TempUTCZeitVerwendet { get; set; }
        public bool AtLeastOneAuthValidInTimeAktor1 { get; set; }
        public bool AtLeastOneAuthValidInTimeAktor2 { get; set; }
        public bool AtLeastOneAuthViaTimeProfileAktor1 { get; set; }
        public bool AtLeastOneAuthViaTimeProfileAktor2 { get; set; }
    }
}
