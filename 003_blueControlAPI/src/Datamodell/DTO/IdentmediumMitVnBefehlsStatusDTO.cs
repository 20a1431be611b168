/*
 * Carries an identmedium's VN-command capacity, its current assignment in count and memory, and
 * its last locking time, together with a suitability rank for assigning local VN commands.
 */
using System;

namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// Informationen über ein Identmedium speziell für die Vergabe von lokalen VN-Befehlen (i.d.R. Warteliste)
    /// </summary>
    public class IdentmediumMitVnBefehlsStatusDTO : SchliessmediumGetDTO
    {
        public SchliessmediumDTO.Konfiguration Konfiguration { get; set; }
        public double BelegungVnBefehleProzent { get; set; }
        public uint LokaleVnBefehleMax { get; set; }
        public uint LokaleVnBefehleSpeicherbedarfMax { get; set; }
        public int LokaleVnBefehleZugewiesen { get; set; }
        public int LokaleVnBefehleSpeicherbedarfZugewiesen { get; set; }
        public DateTime? LetzteSchliessung { get; set; }

        public Status Eignung { get; set; }

        /// <summary>
        /// Members take the values 0 to 5 in declaration order, from KeineBerechtigung up to
        /// VnBefehlFavorit, so numeric comparison or sorting on Eignung follows this order.
        /// </summary>
        public enum Status
        {
            KeineBerechtigung,
            BerechtigungOhneNutzung,
            LetzteSchliessungVorMehrAls5Tagen,
            LetzteSchliessungVorMax5Tagen,
            LetzteSchliessungVorMax2Tagen,
            VnBefehlFavorit
        }
    }
}
