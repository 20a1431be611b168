/*
 * Configures a communication group: whether it is active, its optional site, the daily download of
 * media closed by the module, and an update download triggered by a time of day, by a count, or
 * both, depending on the two Aktiv flags.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.Attributes.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Group for downloads from/to hardware maintenance modules and device updates
/// </summary>
public class KommunikationsgruppeDTO : WertemengeDTO
{
    public enum FeldId : UInt16
    {
        Auswahlfeld = 0,
        Bezeichnung = 1,
        Bemerkungen = 2,
        Aktiv = 3,
        /// <summary>
        /// Geaendert takes the value 6, so 4 and 5 are not used.
        /// </summary>
        Geaendert = 6
    }

    public class ListQueryParameters : PagingQueryParameters
    {
        /// <summary>
        /// Lists are sorted by id unless the caller sets another key.
        /// </summary>
        public override string SortBy { get; set; } = "id";
    }

    public bool Aktiv { get; set; }

    public StandortDTO? Standort { get; set; }

    /// <summary>
    /// täglicher Download aller durch das Modul geschlossenen Identmedien
    /// </summary>
    public TaeglicherDownloadTyp TaeglicherDownload { get; set; }

    /// <summary>
    /// DateTime.Parse on a bare time returns that time on the current date, so the date part
    /// depends on when the object is built.
    /// </summary>
    public DateTime ZeitpunktTaeglicherDownload { get; set; } = DateTime.Parse(@"01:00");

    public bool AktualisierungsdownloadZeitAktiv { get; set; } = false;

    public DateTime AktualisierungsdownloadZeit { get; set; } = DateTime.Parse(@"00:01");

    public bool AktualisierungsdownloadMengeAktiv { get; set; } = true;

    /// <summary>
    /// Validation accepts 1 to 1000; the default of 1 lies inside that range.
    /// </summary>
    [Range(1, 1000)]
    public int AktualisierungsdownloadMenge { get; set; } = 1;
}
