using blueControlAPI.Helper;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// DTO für <see cref="FuJLDb.AufbuchIntervall"/>
/// Da die Wertemenge mit Ersatzwert existieren muss, wird hier <see cref="WertemengeDTO"/> geerbt.
/// </summary>
public class AufbuchIntervallDTO : WertemengeDTO
{
    public AufbuchIntervalltyp Intervaltyp { get; set; }
    /// <summary>
    /// Values are limited to the range of one byte, 0 to 255.
    /// </summary>
    [Range(0, 255)]
    public int IntervalWertZeit { get; set; }
    /// <summary>
    /// The weekdays for the interval.
    /// </summary>
    public AufbuchIntervallWochentage IntervalWertWochentage { get; set; }
    public class ListQueryParameters : PagingQueryParameters
    {
        public override string SortBy { get; set; } = "id";
    }
}
