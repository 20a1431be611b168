/*
 * Describes one system log event by group, event id and optional extra text, with numeric field
 * ids and list query parameters for filtering by time range, users and event types.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
namespace blueControlAPI.Datamodell.DTO;

public class SystemprotokollDTO : BaseDataFieldsDTO
{
    public enum FeldId : ushort
	{
		Erstellt = 0,
		EreignisGruppe = 1,
		EreignisId = 2,
		EreignisZusatz = 3,
		ErstelltBenutzerId = 4
	}

	/// <summary>
	/// The time bounds are optional; Benutzer, Meldung and SortBy start empty rather than null.
	/// </summary>
	public class ListQueryParameters : PagingQueryParameters
	{
		public DateTime? DateTimeStart { get; set; }
		public DateTime? DateTimeEnd { get; set; }
		public List<long> Benutzer { get; set; } = [];
		public List<GlobalEnums.SystemEreignis> Meldung { get; set; } = [];
		public override string SortBy { get; set; } = "";
	}
    
	public GlobalEnums.SystemEreignisGruppe EreignisGruppe { get; set; }
	public GlobalEnums.SystemEreignis EreignisId { get; set; }
	public string? EreignisZusatz { get; set; }
	
}
