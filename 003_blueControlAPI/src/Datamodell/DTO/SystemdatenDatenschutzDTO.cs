/*
 * Holds data-protection and person-deletion settings as value and unit pairs, all nullable.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class SystemdatenDatenschutzDTO
{
	public int? DatenschutzWert { get; set; }
	public int? DatenschutzEinheit { get; set; }
	public DateTime? DatenschutzGueltigAb { get; set; }
	public int? PersonLoeschenWert { get; set; }
	public int? PersonLoeschenEinheit { get; set; }
}
