/*
 * Holds a regional holiday rule with the same nullable rule inputs as the general rule, plus a
 * region key checked by validation.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class FeiertagRegionalDTO : BasicFeiertagDTO, IFeiertagRegelungsTyp
    {
        /// <summary>
        /// RegionId sits at 6, which shifts FestDatum to 7 and Geaendert to 8, one above their
        /// values in the general enum.
        /// </summary>
        public enum FeldId : ushort { Auswahl, Bezeichnung, Beschreibung, GueltigVon, GueltigBis, UnbegrenztGueltig, RegionId, FestDatum, Geaendert }

        /// <summary>
        /// On a non-nullable long, RequiredAttribute only rejects null, so 0 passes. The message
        /// holds a key and the field name, separated by a comma.
        /// </summary>
        [Required(ErrorMessage = "blueControlBadRequestMissingParameters,RegionId")]
        public long RegionId { get; set; }

        public GlobalEnums.FeiertagRegelungsTypen? RegelungsTyp { get; set; }
        public DateTime? FestDatum { get; set; }
        public int? OsternTage { get; set; }
        public DateTime? AbDatum { get; set; }
        public int? AbDatumTage { get; set; }
        public int? AbDatumWochentag { get; set; }
    }
}
