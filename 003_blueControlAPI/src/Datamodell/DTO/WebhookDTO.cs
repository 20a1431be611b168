/*
 * Configures a webhook with a name, active flag, target URL, HTTP method and headers. It adds an
 * event filter made of category, detail, door-component and ident-medium sets, and a flag set
 * choosing which ident-medium authorizations to include.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class WebhookDTO : BaseDataFieldsDTO
{
	public required string Bezeichnung { get; set; }
	public bool Aktiv { get; set; }
	public required string Url { get; set; }
	public required string Method { get; set; }
	public required List<HttpHeaderDTO> Header { get; set; }
	public required EventQueryParametersDTO EventFilter { get; set; }
	public AuthorizationFilter IncludedIdentmediumAuthorizations { get; set; } = AuthorizationFilter.None;

	public class EventQueryParametersDTO
	{
		public HashSet<EventCategory> EventCategory { get; set; } = [];
		public HashSet<EventDetailFilter> DetailInfoFilter { get; set; } = [];
		public HashSet<long> TuerkomponenteId { get; set; } = [];
		public HashSet<long> SchliessmediumId { get; set; } = [];
		public bool? Berechtigt { get; set; }
	}
	/// <summary>
	/// Flags combine by bitwise OR. Groups is 2|4 = 6 and Doors|Groups is 7. All is 255, which sets
	/// every bit, including ones with no defined member.
	/// </summary>
	[Flags]
	public enum AuthorizationFilter : byte
	{
		None = 0,
		Doors = 1 << 0,
		NotExternallyMappedGroups = 1 << 1,
		ExternallyMappedGroups = 1 << 2,
		Groups = NotExternallyMappedGroups | ExternallyMappedGroups,
		All = byte.MaxValue
	}
}
