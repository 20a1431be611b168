using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JsonConvert = Newtonsoft.Json.JsonConvert;
using Formatting = Newtonsoft.Json.Formatting;

namespace blueControlAPI.Datamodell.DTO.Webhook;

/// <summary>
///   WebhookEventDto
/// </summary>
/// <param name="Id">type: WHtag</param>
/// <param name="EventId">Possible values: NFC, PIN, PHYSICALKEY, EXIT</param>
/// <param name="Identmedium">Only required for events related to identmediums</param>
/// <param name="Doorcomponent">This is only required for DOOR_EVENT and DOOR_SENSOR_EVENT
/// Sensor event will call it like "Tür hat geöffnet" and Door event will call as "Türschloss wurde entriegelt"</param>
/// <param name="Authorized">Only required for Door events</param>
public record WebhookEventDto(
	long Id,
	EventCategory EventCategory,
	EventId EventId,
	WebhookEventDto.IdentmediumDto Identmedium,
	WebhookEventDto.DoorcomponentDto? Doorcomponent,
	DateTime Timestamp,
	Boolean? Authorized)
{
	/// <summary>
	/// Cardholder carried by the event. Authorizations is a single list; the six-argument
	/// constructor folds door authorizations into it, so consumers never see the two sources
	/// separately.
	/// </summary>
	public record IdentmediumDto(
		long Id,
		Int64 Lanbenex,
		String? FirstName,
		String? LastName,
		List<AuthorizationDto> Authorizations)
	{
		/// <summary>
		/// 	We need to return all authorizations (doors with component)
		/// 	so the firmware can store these lists on NFC tags.
		/// </summary>
		public IdentmediumDto(
			long Id,
			Int64 Lanbenex,
			String? FirstName,
			String? LastName,
			List<AuthorizationDto> Authorizations,
			List<AuthorizationDto> DoorAuthorizations)
			: this(Id, Lanbenex, FirstName, LastName, Authorizations.Concat(DoorAuthorizations).ToList())
		{ }
	}

	/// <summary>
	/// One door grant for an identmedium. Authorization is a free string; the shown code places no
	/// limit on its values.
	/// </summary>
	public record AuthorizationDto(
		DoorDto Door,
		string Authorization);

	/// <summary>
	/// Number and Name may both be null, so Id is the only field always present to identify the
	/// door.
	/// </summary>
	public record DoorDto(
		long Id,
		int? Number,
		String? Name);

	/// <summary>
	/// Component that raised a door or sensor event. Lanbenex and Doorname are nullable and may be
	/// missing even when the component is given.
	/// </summary>
	public record DoorcomponentDto(
		long Id,
		long? Lanbenex,
		String? Doorname);
}
