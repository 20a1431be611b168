/*
 * Holds a user group's settings as flags, texts and links to other groups and to a Mandant, with a
 * FeldId enum numbering its fields.
 */
namespace blueControlAPI.Datamodell.DTO;

public class BenutzergruppeDTO : BaseDataFieldsDTO
{
	/// <summary>
	/// FeldId runs from 0 to 15 without gaps. It has no member named Systemgruppe,
	/// EnableExpertenmodus or Gruppe46AugenMoeglich.
	/// </summary>
	public enum FeldId : ushort
	{
		Auswahl				= 0,
		Bezeichnung			= 1,
		Beschreibung		= 2,
		BattMangStammdaten	= 3,
		BattMangAuswertungen= 4,
		Karte				= 5,
		EnableExport		= 6,
		DisableTuerTableau	= 7,
		DisableBuchungenTuerTableau = 8,
		DisableMitarbeiterTableau = 9,
		Geaendert			= 10,
		ProgrammiergeraeteNutzung = 11,
		AutomaticUpdateTransactionCreation = 12,
		Benutzergruppe4AugenId	= 13,
		Benutzergruppe6AugenId	= 14,
		Mandant					= 15,
	};

	public string? Bezeichnung { get; set; }
	public string? Beschreibung { get; set; }
	public bool Systemgruppe { get; set; }
	public bool BattMangStammdaten { get; set; }
	public bool BattMangAuswertungen { get; set; }
	public bool ProgrammiergeraeteNutzung { get; set; }
	public bool AnmeldungMitKarte { get; set; }
	public bool EnableExport { get; set; }
	public bool EnableExpertenmodus { get; set; }
	public bool DisableTuerTableau { get; set; }
	public bool DisableBuchungenTuerTableau { get; set; }
	public bool DisableMitarbeiterTableau { get; set; }
	public bool AutomaticUpdateTransactionCreation { get; set; }
	public bool Gruppe46AugenMoeglich { get; set; }
	/// <summary>
	/// The two group links are plain long, so an unset link reads 0, while MandantId is nullable
	/// and can be absent.
	/// </summary>
	public long Benutzergruppe4AugenId { get; set; }
	public long Benutzergruppe6AugenId { get; set; }
	public long? MandantId { get; set; }
}
