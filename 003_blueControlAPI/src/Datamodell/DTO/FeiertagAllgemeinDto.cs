/*
 * Holds a general holiday rule: a rule type plus the nullable inputs FestDatum, OsternTage and the
 * AbDatum group. Nothing here checks that the inputs filled in match the chosen RegelungsTyp.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using AutoMapper;

namespace blueControlAPI.Datamodell.DTO
{
    public class FeiertagAllgemeinDTO : BasicFeiertagDTO, IFeiertagRegelungsTyp
    {
        /// <summary>
        /// Ordinals run 0 to 7, so FestDatum is 6. These numbers differ from those of the regional
        /// enum.
        /// </summary>
        public enum FeldId : ushort { Auswahl, Bezeichnung, Beschreibung, GueltigVon, GueltigBis, UnbegrenztGueltig, FestDatum, Geaendert }

        public GlobalEnums.FeiertagRegelungsTypen? RegelungsTyp { get; set; }
        public DateTime? FestDatum { get; set; }
        public int? OsternTage { get; set; }
        public DateTime? AbDatum { get; set; }
        public int? AbDatumTage { get; set; }
        public int? AbDatumWochentag { get; set; }
    }
}
