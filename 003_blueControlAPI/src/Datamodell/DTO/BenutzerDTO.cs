/*
 * Shapes user data for creation, for full reads and for self-service edits. Only BenutzerCreateDTO
 * carries a Passwort. BenutzerDTO adds state such as lock flags, login status and last login,
 * while BenutzerEigenAenderungDto holds just six fields. The create form uses plain int where the
 * read form uses an enum, so ProgrammiergeraetKonfig arrives as an int but reads back as
 * GlobalEnums.ProgrammiergeraetKonfigZugriff.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public class BenutzerCreateDTO : BaseDataFieldsDTO
{
	public long     BenutzergruppeId { get; set; }
	public string   BenutzerName { get; set; } = "";
	public string   NameKurz { get; set; } = "";
	public string   Vorname { get; set; } = "";
	public string   Nachname { get; set; } = "";
	public string   Beschreibung { get; set; } = "";
	public string   Passwort { get; set; } = "";
	/// <summary>
	/// A create request that omits Abmeldezeit gets 5 rather than the int default of 0.
	/// </summary>
	public int      Abmeldezeit { get; set; } = 5;
	public long?    ProgrammiergeraetId { get; set; }
	public int      ProgrammiergeraetKonfig { get; set; }
	public long?    ProgrammierkarteId { get; set; }
	public GlobalEnums.Sprache SpracheCbNr { get; set; }
	public string   EmailAdresse { get; set; } = "";
	public bool     EmailWeiterleitungAktiv { get; set; }
	public string   LdapBenutzer { get; set; } = "";
	public bool     CheckLdapPasswort { get; set; }
	public bool     EnableHinweisAustrittsverwaltung { get; set; }
}

public class BenutzerDTO : BaseDataFieldsDTO
{
	/// <summary>
	/// Value 15 is unused, so the numbers jump from EmailAdresse at 14 to LdapBenutzer at 16.
	/// Auswahl and Geaendert match no property declared in this class.
	/// </summary>
	public enum FeldId : ushort
	{
		Auswahl				= 0,
		BenutzergruppeId	= 1,
		BenutzerName		= 2,
		NameKurz			= 3,
		Vorname				= 4,
		Nachname			= 5,
		Beschreibung		= 6,
		Gesperrt			= 7,
		SperreSystemwartung = 8,
		ProgrammiergeraetId = 9,
		ProgrammiergeraetKonfig = 10,
		ProgrammierkarteId	= 11,
		Abmeldezeit			= 12,
		SpracheCbNr			= 13,
		EmailAdresse		= 14,
		LdapBenutzer		= 16,
		CheckLdapPasswort	= 17,
		EnableHinweisAustrittsverwaltung = 18,
		Anmeldestatus		= 19,
		LetzteAnmeldung		= 20,
		Geaendert			= 21,
	};

	public long BenutzergruppeId { get; set; }
	/// <summary>
	/// Because these two are required, an object initializer must set BenutzerName and NameKurz;
	/// the other strings may stay null.
	/// </summary>
	public required string BenutzerName { get; set; }
	public required string NameKurz { get; set; }
	public string? Vorname { get; set; }
	public string? Nachname { get; set; }
	public string? Beschreibung { get; set; }
	public bool Systembenutzer { get; set; }
	public bool Gesperrt { get; set; }
	public bool SperreSystemwartung { get; set; }
	public long? ProgrammiergeraetId { get; set; }
	public GlobalEnums.ProgrammiergeraetKonfigZugriff ProgrammiergeraetKonfig { get; set; }
	public long? ProgrammierkarteId { get; set; }
	public int Abmeldezeit { get; set; }
	public GlobalEnums.Sprache? SpracheCbNr { get; set; }
	public string? EmailAdresse { get; set; }
	public bool EmailWeiterleitungAktiv { get; set; }
	public string? LdapBenutzer { get; set; }
	public bool CheckLdapPasswort { get; set; }
	public bool EnableHinweisAustrittsverwaltung { get; set; }
	public bool Anmeldestatus { get; set; }
	public DateTime? LetzteAnmeldung { get; set; }
	public string? ExportParams { get; set; }
	public bool WithCardAuthentication { get; set; }
	public bool IsAdmin { get; set; }
}

/// <summary>
/// Sprache and ProgrammiergeraetKonfig are non-nullable here, so a value left unset stays at the
/// enum's 0 rather than being absent.
/// </summary>
public class BenutzerEigenAenderungDto
{
	public string? Vorname { get; set; }
	public string? Nachname { get; set; }
	public string? EmailAdresse { get; set; }
	public string? ExportParams { get; set; }
	public GlobalEnums.Sprache Sprache { get; set; }
	public GlobalEnums.ProgrammiergeraetKonfigZugriff ProgrammiergeraetKonfig { get; set; }
}
