/*
 * Presents a change together with its transactions: the descriptive fields mirror AenderungDTO
 * plus detail fields, while GesamtStatus, the transport flags and AnzahlTransaktionen are computed
 * from Transaktionen on every read rather than stored. FromAenderungDTO copies the shared fields
 * from an AenderungDTO and leaves Transaktionen empty. Transaktionen has an internal setter, so
 * only code in the same assembly can swap the list; changing its content changes every derived
 * value at once.
 */
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO
{
    public class AenderungStatusDTO
    {
        [EnumDataType(typeof(GlobalEnums.AenderungsTyp))]
        public GlobalEnums.AenderungsTyp Typ { get; set; }
        public string Info1 { get; set; }
        public string Info2 { get; set; }
        public int DetailTyp { get; set; }
        public string DetailInfo1 { get; set; }
        public string DetailInfo2 { get; set; }
        public long? SchliessmediumId { get; set; }
        public long? SchliessmediumLanbeNex { get; set; }
        public SchliessmediumDTO.Bauformen? SchliessmediumBauform { get; set; }
        public string WHSchliessmediumId { get; set; }
        public string SchliessmediumTransport { get; set; }
        /// <summary>
        /// AenderungDTO has no such field, so FromAenderungDTO leaves it null.
        /// </summary>
        public long? VnBefehlLocalId { get; set; }
        /// <summary>
        /// Nullable here but filled from a non-nullable bool in FromAenderungDTO, so copied
        /// instances always hold true or false.
        /// </summary>
        public bool? Aufbuchung { get; set; }
        public long? PersonId { get; set; }
        public string Person { get; set; }
        public long? AktorId { get; set; }
        public long? TuerkomponenteId { get; set; }
        public long? TuerkomponenteLanbeNex { get; set; }
        public TuerkomponenteDTO.Bauformen? TuerkomponenteBauform { get; set; }
        public string Tuerkomponente { get; set; }
        public string TuerkomponenteZusatzkennung { get; set; }
        public long? TuerId { get; set; }
        public string Tuer { get; set; }
        public string Tuergruppe { get; set; }
        public string Standort { get; set; }
        public long? ZkzId { get; set; }
        public string ZkzBezeichnung { get; set; }
        public DateTime? Angelegt { get; set; }
        public string Benutzer { get; set; }
        public DateTime? Zeitpunktabschluss { get; set; }
        public uint Fehlercode { get; set; }
        public string Fehlertext { get; set; }
        public int Einzelaenderungen { get; set; }
        public long? RefId { get; set; }
        public long? RefVersion { get; set; }
        public bool? RuecknahmeMoeglich { get; set; }
        /// <summary>
        /// Recomputed on each get by scanning Transaktionen, so every read or serialisation repeats
        /// the work, but the value never goes stale.
        /// </summary>
        public GlobalEnums.AenderungStatus GesamtStatus => CalculateGesamtStatus(Transaktionen);
        public List<AenderungStatusTransaktionDTO> Transaktionen { get; internal set; } = [];
        /// <summary>
        /// With an empty list both flags are false; when transactions differ, both can be true at
        /// once.
        /// </summary>
        public bool TransportOffline => Transaktionen.Any(it => it.TransportOffline);
        public bool TransportOnline => Transaktionen.Any(it => it.TransportOnline);
        public int AnzahlTransaktionen => Transaktionen.Count;

        /// <summary>
        /// Reduces transaction statuses to one by precedence: no transactions gives Freigegeben, a
        /// single distinct status is returned as is, and a mixture gives TeilweiseUebertragen if
        /// any is Uebertragen, else Fehlerhaft, else InUebertragung, else Freigegeben. Example:
        /// Uebertragen, Fehlerhaft, Uebertragen yields two distinct values including Uebertragen,
        /// so TeilweiseUebertragen; Fehlerhaft with InUebertragung yields Fehlerhaft.
        /// </summary>
        internal GlobalEnums.AenderungStatus CalculateGesamtStatus(List<AenderungStatusTransaktionDTO> transaktionen)
        {
	        // Wenn keine Transaktionen vorhanden sind, gilt die Änderung als eingestellt (Freigegeben) und nicht mehr in Bearbeitung.
	        if (transaktionen.Count == 0)
		        return GlobalEnums.AenderungStatus.Freigegeben;
			// Distinct turns the statuses into a set, so Count 1 means every transaction shares
			// that status, e.g. three Fehlerhaft give Fehlerhaft.
			List<GlobalEnums.AenderungStatus> status = transaktionen.Select(it => it.Status).Distinct().ToList();
	        if (status.Count == 1)
		        return status[0];
	        // Checked first, so a mix of Uebertragen and Fehlerhaft reports TeilweiseUebertragen
	        // rather than Fehlerhaft.
	        if (status.Contains(GlobalEnums.AenderungStatus.Uebertragen))
		        return GlobalEnums.AenderungStatus.TeilweiseUebertragen;
	        if (status.Contains(GlobalEnums.AenderungStatus.Fehlerhaft))
		        return GlobalEnums.AenderungStatus.Fehlerhaft;
	        if (status.Contains(GlobalEnums.AenderungStatus.InUebertragung))
		        return GlobalEnums.AenderungStatus.InUebertragung;
	        // Reached only by a mixture holding none of the three checked statuses.
	        return GlobalEnums.AenderungStatus.Freigegeben;
        }

        /// <summary>
        /// Method to convert the given DTO from AenderungDTO to  AenderungStatusDTO
        /// </summary>
        /// <param name="aenderung"></param>
        /// <returns>AenderungStatusDTO</returns>
        public static AenderungStatusDTO FromAenderungDTO(AenderungDTO aenderung)
        {
            // Copies only shared fields; SchliessmediumId, SchliessmediumLanbeNex,
            // SchliessmediumBauform, ZkzId, ZkzBezeichnung and the detail fields stay at their
            // defaults and Transaktionen is empty, so GesamtStatus is Freigegeben until
            // transactions are added.
            AenderungStatusDTO aenderungStatus = new()
            {
                AktorId = aenderung.AktorId,
                Angelegt = aenderung.Angelegt,
                Aufbuchung = aenderung.Aufbuchung,
                Benutzer = aenderung.Benutzer,
                Einzelaenderungen = aenderung.Einzelaenderungen,
                Info1 = aenderung.Info1,
                Info2 = aenderung.Info2,
                RefId = aenderung.RefId,
                RefVersion = aenderung.RefVersion,
                RuecknahmeMoeglich = aenderung.RuecknahmeMoeglich,
                WHSchliessmediumId = aenderung.WHSchliessmediumId,
                SchliessmediumTransport = aenderung.SchliessmediumTransport,
                Standort = aenderung.Standort,
                PersonId = aenderung.PersonId,
                Person = aenderung.Person,
                TuerId = aenderung.TuerId,
                Tuer = aenderung.Tuer,
                Tuergruppe = aenderung.Tuergruppe,
                Tuerkomponente = aenderung.Tuerkomponente,
                TuerkomponenteId = aenderung.TuerkomponenteId,
                Typ = aenderung.Typ,
                TuerkomponenteLanbeNex = aenderung.TuerkomponenteLanbeNex,
                TuerkomponenteBauform = aenderung.TuerkomponenteBauform,
                Zeitpunktabschluss = aenderung.Zeitpunktabschluss,
                Fehlercode = aenderung.Fehlercode,
                Fehlertext = aenderung.Fehlertext,
                TuerkomponenteZusatzkennung = aenderung.TuerkomponenteZusatzkennung,
            };
            return aenderungStatus;
        }
    }
}
