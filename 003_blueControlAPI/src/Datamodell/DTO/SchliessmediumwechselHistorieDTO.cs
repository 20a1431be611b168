/*
 * Carries one history entry for a Schliessmedium: the previous and current person ids, the end of
 * the assignment, the person's name fields and a depot flag.
 */
using blueControlAPI.Helper.Attributes;
using System;

namespace blueControlAPI.Datamodell.DTO
{
    public class SchliessmediumwechselHistorieDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// The explicit values differ from SchliessmediumwechselHistorie.FeldId, where
        /// SchliessmediumId is 0 rather than 2, so match ids between the two enums by name.
        /// </summary>
        public enum FeldId : ushort
        {
            Erstellt = 0,
            ZuordnungBis = 1,
            SchliessmediumId = 2,
            Vorname = 3,
            Nachname = 4,
            Depot = 5
        }

        public Int64 SchliessmediumId { get; set; }

        public DateTime? ZuordnungBis { get; set; }

        public Int64? PrevPersonId { get; set; } = null;

        public Int64? PersonId { get; set; } = null;

        public string? Vorname { get; set; }

        public string? Nachname { get; set; }

        public bool Depot { get; set; } = false;
    }
}
