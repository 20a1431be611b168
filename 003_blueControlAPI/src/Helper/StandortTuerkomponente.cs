/*
 * Holds an optional Standort id with the Tuername and TuerkomponentenBezeichnung strings.
 */
namespace blueControlAPI.Helper
{
    public class StandortTuerkomponente
    {
        public long? StandortId { get; set; }

        public string Tuername { get; set; }

        public string TuerkomponentenBezeichnung { get; set; }
    }
}
