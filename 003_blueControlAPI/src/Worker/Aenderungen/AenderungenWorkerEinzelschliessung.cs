/*
 * Holds one single-lock permission change as a flat record, joining the permission with its group,
 * locking medium, door component, door and status data. ToAenderungDto turns it into an
 * AenderungDTO that counts as exactly one change and cannot be rolled back.
 */
using System;

using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Aenderungen
{
    public class AenderungenWorkerEinzelschliessung
    {
        /// <summary>
        /// Required, so the object cannot be built without the permission entity.
        /// </summary>
        public required Einzelschliessung Berechtigung { get; init; }

        public string? Gruppenbezeichnung { get; init; }

        public string? Gruppenbausteinbezeichnung { get; init; }

        public long SchliessmediumId { get; init; }

        public required string WhSchliessmediumId { get; init; }

        public string? Schliessmediumbezeichnung { get; init; }

        /// <summary>
        /// Unlike most properties, this one and the ones at LanbeNexProgrammiergeraet and Tuerart
        /// have setters, so they can still be changed after the object is initialized.
        /// </summary>
        public bool Generalschliessmedium { get; set; }

        public long AktorId { get; init; }

        public long TuerkomponenteId { get; init; }

        public int Tuerkomponente { get; init; }

        public string? TuerkomponenteZusatzkennung { get; init; }

        public long TuerkomponenteLanbeNex { get; init; }

        public TuerkomponenteDTO.Bauformen? TuerkomponenteBauform { get; init; }

        public long? LanbeNexProgrammiergeraet { get; set; }

        public long? TuerId { get; init; }

        public string? Tuername { get; init; }

        public string? Standort { get; init; }

        public string? Tuerart { get; set; }

        public string? Tuergruppe { get; init; }

        public BerechtigungsArtEinzelschliessung? AenderungsArt { get; init; }

        public BerechtigungsArtEinzelschliessung? AenderungsArtAlt { get; init; }

        public BerechtigungsStatus? Status { get; init; }

        public DateTime? StatusUpdate { get; init; }

        public string? Benutzer { get; init; }

        public DateTime? Angelegt { get; init; }

        public long RefId { get; init; }

        public long? RefAenderung { get; init; }

        public bool Aufbuchung { get; init; }

        /// <summary>
        /// Copies the door, component, medium, actor and status fields into the DTO. Tuerkomponente
        /// becomes text, so 12 becomes "12". RefAenderung goes to RefVersion. Status is cast
        /// between enum types, which keeps its numeric value. If Status is null, that
        /// nullable-to-enum conversion throws InvalidOperationException, so Status must be set
        /// before calling this. RuecknahmeMoeglich is always false and Einzelaenderungen is always
        /// 1.
        /// </summary>
        public AenderungDTO ToAenderungDto()
        {
            AenderungDTO dto = new()
            {
                Aufbuchung = Aufbuchung,
                TuerId = TuerId,
                Tuer = Tuername,
                Standort = Standort,
                Tuergruppe = Tuergruppe,
                Tuerkomponente = Tuerkomponente.ToString(),
                TuerkomponenteId = TuerkomponenteId,
                TuerkomponenteZusatzkennung = TuerkomponenteZusatzkennung,
                SchliessmediumId = SchliessmediumId,
                WHSchliessmediumId = WhSchliessmediumId,
                TuerkomponenteLanbeNex = TuerkomponenteLanbeNex,
                TuerkomponenteBauform = TuerkomponenteBauform,
                LanbeNexProgrammiergeraet = LanbeNexProgrammiergeraet,
                AktorId = AktorId,
                Benutzer = Benutzer,
                Status = (TransaktionsStatus)Status!,
                StatusUpdate = StatusUpdate,
                Angelegt = Angelegt,
                RefId = RefId,
                RefVersion = RefAenderung,
                RuecknahmeMoeglich = false,
                Einzelaenderungen = 1,
            };

            return dto;
        }
    }
}
