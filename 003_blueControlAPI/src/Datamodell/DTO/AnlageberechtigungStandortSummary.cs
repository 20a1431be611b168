/*
 * Summary data objects for identification media: a per-location form type with a general flag, and
 * a quantity per form type.
 */
namespace blueControlAPI.Datamodell.DTO;

public class IdentificationMediaStandortSummary : StandortComponentSummary
{
	public SchliessmediumDTO.Bauformen? Bauform { get; set; }
	public bool? General { get; set; }
}
public class IdentificationMediaSummary
{
	public SchliessmediumDTO.Bauformen? Bauform { get; set; }
	public int? Quantity { get; set; }
}
