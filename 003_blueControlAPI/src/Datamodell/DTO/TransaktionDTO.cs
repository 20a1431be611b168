/*
 * TransaktionDTO carries one transaction as a flat set of properties. These cover references to
 * related records, copied descriptive fields, type, status and transport, timestamps and an error
 * code with text. The class contains no logic of its own. The EnumDataType attributes let
 * DataAnnotations validation reject type, status or transport values that are not defined in their
 * enums.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO
{
    public class TransaktionDTO : BaseDataFieldsDTO
    {
        public long? AktorId { get; set; }
        public long? TuerkomponenteId { get; set; }
        /// <summary>
        /// LanbeNex is long? here but uint on the touch-terminal DTOs. Copying between the two
        /// needs an explicit conversion and a null check.
        /// </summary>
        public long? LanbeNex { get; set; }

        public TuerkomponenteDTO.Bauformen? Bauform { get; set; }

        public string? Zusatzkennung { get; set; }

        // Aus aktorberechtigung
        public int? TuerkomponentenId { get; set; }

        // Aus tuer
        public long? TuerId { get; set; }
        public string? Tuername { get; set; }
        public string? Tuergruppe { get; set; }
        public long? StandortId { get; set; }
        public string? Standort { get; set; }

        // Aus berechtigung
        public long? BerechtigungId { get; set; }
        /// <summary>
        /// EnumDataType only takes effect when DataAnnotations validation runs on the object;
        /// assigning an undefined value does not fail by itself.
        /// </summary>
        [EnumDataType(typeof(GlobalEnums.TransaktionsTyp))]
        public GlobalEnums.TransaktionsTyp Transaktionstyp { get; set; }
        /// <summary>
        /// Transaktionsart is a plain int with no enum or range attribute, so any value passes
        /// validation.
        /// </summary>
        public int Transaktionsart { get; set; }
        [EnumDataType(typeof(GlobalEnums.TransaktionsStatus))]
        public GlobalEnums.TransaktionsStatus Transaktionsstatus { get; set; }
        public int? Transaktionsgruppe { get; set; }
        public long? BenutzerId { get; set; }
        public long? BenutzergenehmigtId { get; set; }
        public DateTime? Zeitpunktgenehmigt { get; set; }
        [EnumDataType(typeof(GlobalEnums.TransaktionsTransport))]
        public GlobalEnums.TransaktionsTransport Transport { get; set; }

        public long? TransportiertId { get; set; }
        public string? Daten { get; set; }
        public long? SchliessmediumId { get; set; }
        public long? AId { get; set; }

        /// <summary>
        /// The three timestamps are non-nullable, so an unset one holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime Zeitpunkterzeugt { get; set; }

        public DateTime Zeitpunktuebertragung { get; set; }

        public DateTime Zeitpunktabschluss { get; set; }

        /// <summary>
        /// Fehlercode starts at 0u unless a value is assigned.
        /// </summary>
        public uint Fehlercode { get; set; } = 0u;

        public string? Fehlertext { get; set; }
        public long? ZkzId { get; set; }

        public long? VnBefehlLocalId { get; set; }
    }
}
