namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// One day list of a time profile: the days it applies to and up to four time windows. Unset
    /// days count as not selected; a window counts only when start and end are set and start is
    /// before end.
    /// </summary>
    public class ZeitprofilTageslisteDTO : BaseDataFieldsDTO
    {
        public long ZeitprofilHeaderId { get; set; }

        public int TageslistenNummer { get; set; }

        public bool? Montag { get; set; }
        public bool? Dienstag { get; set; }
        public bool? Mittwoch { get; set; }
        public bool? Donnerstag { get; set; }
        public bool? Freitag { get; set; }
        public bool? Samstag { get; set; }
        public bool? Sonntag { get; set; }
        public bool? Feiertag { get; set; }
        public bool? Sondertag { get; set; }

        public int? StartZeitintervall0 { get; set; }
        public int? EndeZeitintervall0 { get; set; }
        public int? StartZeitintervall1 { get; set; }
        public int? EndeZeitintervall1 { get; set; }
        public int? StartZeitintervall2 { get; set; }
        public int? EndeZeitintervall2 { get; set; }
        public int? StartZeitintervall3 { get; set; }
        public int? EndeZeitintervall3 { get; set; }
    }
}
