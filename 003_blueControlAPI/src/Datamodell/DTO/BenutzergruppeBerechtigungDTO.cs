/*
 * Defines the permission objects a user group can hold. Each instance pairs one group with one
 * permission, and permissions are named by a large int enum. A second enum lists a subset of the
 * same permissions. Numbers are grouped by area: an area value such as 9000 is followed by
 * sub-areas at hundreds, with actions in the last digits.
 */
namespace blueControlAPI.Datamodell.DTO;

public class BenutzergruppeBerechtigungDTO : BaseDataFieldsDTO
{
	public enum BerechtigungsobjektId : int
	{
		/// <summary>
		/// Values are matched by number, not by name or position. Reordering these lines changes
		/// nothing, but changing a number changes which permission a stored int refers to.
		/// </summary>
		Dashboard = 1000,
		DashboardBearbeiten = 1100,
		AlarmmeldungenAnzeigen = 2000,
		AlarmmeldungenQuittieren = 2001,
		AenderungenAnzeigen = 2100,
		AenderungenFreigeben = 2101,		// Auch Programmiergerätbenutzung
		BefehleAnzeigen = 2102,
		SystemStatusAnzeigen = 2200,

		/// <summary>
		/// EigeneStammdatenAendern stands alone at 2301 with no 2300 entry, unlike neighbouring
		/// sub-areas whose first value ends in 00.
		/// </summary>
		EigeneStammdatenAendern = 2301,

		/// <summary>
		/// Here the area value is 3000, with sub-areas at 3100, 3200 and 3300. Actions are
		/// last-digit offsets: Anzeigen 0, Bearbeiten 1, Hinzufuegen 2, Loeschen 3.
		/// </summary>
		Berechtigungsmatrix = 3000,
		BerechtigungsmatrixPersonenAnzeigen = 3100,
		BerechtigungsmatrixPersonenBearbeiten = 3101,
		BerechtigungsmatrixGruppenschliessungenAnzeigen = 3200,
		BerechtigungsmatrixGruppenschliessungenBearbeiten = 3201,
		BerechtigungsmatrixGruppenschliessungenHinzufuegen = 3202,
		BerechtigungsmatrixGruppenschliessungenLoeschen = 3203,
		BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen = 3300,
		BerechtigungsmatrixGruppenschliessungsbausteineBearbeiten = 3301,
		BerechtigungsmatrixGruppenschliessungsbausteineHinzufuegen = 3302,
		BerechtigungsmatrixGruppenschliessungsbausteineLoeschen = 3303,

		BerechtigungsmatrixMandantenansichtWechseln = 3500,

		/// <summary>
		/// Schliessmedien start like other areas but place per-item actions from 4110 upward and
		/// have nothing at 4103. The offset pattern holds only where the names show it.
		/// </summary>
		Schliessmedien = 4000,
		SchliessmedienAnzeigen = 4100,
		SchliessmedienBearbeiten = 4101,
		SchliessmedienHinzufuegen = 4102,
		SchliessmedienIdentifizieren = 4110,
		SchliessmedienKopieren = 4111,
		SchliessmedienDefektMarkieren = 4112,
		SchliessmedienPersonZuordnen = 4113,
		SchliessmedienDepotZuordnen = 4114,
		SchliessmedienSperren = 4115,
		SchliessmedienSynchronisieren = 4116,
		SchliessmedienBuchungenAnzeigen = 4117,
		SchliessmedienSperrenDirekt = 4118,
		SchliessmedienConvertToVn = 4119,
		SchliessmedienRemoveBerechtigungen = 4120,
		/// <summary>
		/// Exportieren takes 4133, leaving 4121 to 4132 unassigned.
		/// </summary>
		SchliessmedienExportieren = 4133,

		GeneralschliessmedienAnzeigen = 4200,
		GeneralschliessmedienBearbeiten = 4201,
		GeneralschliessmedienHinzufuegen = 4202,
		GeneralschliessmedienIdentifizieren = 4210,
		GeneralschliessmedienDefektMarkieren = 4211,
		GeneralschliessmedienPersonZuordnen = 4212,
		GeneralschliessmedienDepotZuordnen = 4213,
		GeneralschliessmedienSperren = 4214,
		GeneralschliessmedienSynchronisieren = 4215,
		GeneralschliessmedienConvertToVn = 4216,

		/// <summary>
		/// Personen have no area and sub-area split: 5000 to 5006 are all direct actions.
		/// </summary>
		PersonenAnzeigen = 5000,
		PersonenBearbeiten = 5001,
		PersonenHinzufuegen = 5002,
		PersonenLoeschen = 5003,
		PersonenExportieren = 5004,
		PersonenImportieren = 5005,
		PersonenBuchungenAnzeigen = 5006,

		/// <summary>
		/// 6005 and 6007 to 6009 are unassigned. Single-component actions start at 6010, and
		/// TuerkomponentenTransaktionenAbschliessen sits apart at 6030.
		/// </summary>
		TuerkomponentenAnzeigen = 6000,
		TuerkomponentenBearbeiten = 6001,
		TuerkomponentenHinzufuegen = 6002,
		TuerkomponentenLoeschen = 6003,
		TuerkomponentenExportieren = 6004,
		TuerkomponentenBuchungenAnzeigen = 6006,
		TuerkomponentenKopieren = 6010,
		TuerkomponenteDefektMarkieren = 6011,
		TuerkomponenteTuerZuordnen = 6012,
		TuerkomponenteDepotZuordnen = 6013,
		TuerkomponenteSynchronisieren = 6014,
		TuerkomponenteUpdaten = 6015,
		TuerkomponenteOeffnen = 6016,
		TuerkomponenteAusAnlageLoesen = 6017,
		TuerkomponentenTransaktionenAbschliessen = 6030,

		TuerenAnzeigen = 7000,
		TuerenBearbeiten = 7001,
		TuerenHinzufuegen = 7002,
		TuerenLoeschen = 7003,
		TuerenExportieren = 7004,
		TuerenImportieren = 7005,
		TuerenBuchungenAnzeigen = 7006,

		GebaeudestrukturAnzeigen = 8000,
		GebaeudestrukturBearbeiten = 8001,
		GebaeudestrukturHinzufuegen = 8002,
		GebaeudestrukturLoeschen = 8003,

		/// <summary>
		/// Einstellungen sub-areas step by 100 up to 9500. DfgSperrKalender, Firmwareupdates and
		/// Hotelverwaltung then step by 10 inside that hundred, at 9510, 9520 and 9530, before
		/// VirtuellesNetz continues at 9600.
		/// </summary>
		Einstellungen = 9000,
		EinstellungenZeitprofileAnzeigen = 9100,
		EinstellungenZeitprofileBearbeiten = 9101,
		EinstellungenZeitprofileHinzufuegen = 9102,
		EinstellungenZeitprofileLoeschen = 9103,
		EinstellungenFeiertageAnzeigen = 9200,
		EinstellungenFeiertageBearbeiten = 9201,
		EinstellungenFeiertageHinzufuegen = 9202,
		EinstellungenFeiertageLoeschen = 9203,
		EinstellungenOrgEinheitenAnzeigen = 9300,
		EinstellungenOrgEinheitenBearbeiten = 9301,
		EinstellungenOrgEinheitenHinzufuegen = 9302,
		EinstellungenOrgEinheitenLoeschen = 9303,
		EinstellungenStandorteAnzeigen = 9400,
		EinstellungenStandorteBearbeiten = 9401,
		EinstellungenStandorteHinzufuegen = 9402,
		EinstellungenStandorteLoeschen = 9403,
		EinstellungenFirmenAnzeigen = 9500,
		EinstellungenFirmenBearbeiten = 9501,
		EinstellungenFirmenHinzufuegen = 9502,
		EinstellungenFirmenLoeschen = 9503,
		EinstellungenDfgSperrKalenderAnzeigen = 9510,
		EinstellungenDfgSperrKalenderBearbeiten = 9511,
		EinstellungenDfgSperrKalenderHinzufuegen = 9512,
		EinstellungenDfgSperrKalenderLoeschen = 9513,
		EinstellungenFirmwareupdates = 9520,
		EinstellungenHotelverwaltungAnzeigen = 9530,
		EinstellungenHotelverwaltungBearbeiten = 9531,
		EinstellungenVirtuellesNetzAnzeigen = 9600,
		EinstellungenVirtuellesNetzBearbeiten = 9601,
		EinstellungenVirtuellesNetzHinzufuegen = 9602,
		EinstellungenVirtuellesNetzLoeschen = 9603,
		EinstellungenKommunikationsgruppenAnzeigen = 9700,
		EinstellungenKommunikationsgruppenBearbeiten = 9701,
		EinstellungenKommunikationsgruppenHinzufuegen = 9702,
		EinstellungenKommunikationsgruppenLoeschen = 9703,

		/// <summary>
		/// Auswertungen nest three levels: 10000, then 10100 and 10200, then entries such as 10110
		/// or 10210.
		/// </summary>
		Auswertungen = 10000,
		Protokolle = 10100,
		SystemprotokolleAnzeigen = 10110,
		AenderungsprotokolleAnzeigen = 10120,
		Buchungen = 10200,
		ProtokollePersonenBuchungenAnzeigen = 10210,
		ProtokolleTuerBuchungenAnzeigen = 10220,
		ProtokolleBuchungenAnwesenheitenAnzeigen = 10230,

		HotelverwaltungAnzeigen = 11000,
		HotelverwaltungCheckInCheckOut = 11001,
		HotelverwaltungErsatzkarteErstellen = 11002,

		/// <summary>
		/// Values from 100000 upward form a separate block. System at 110000 has children at 111000
		/// and at 116000 to 119000.
		/// </summary>
		AdminDashboard = 100000,

		System = 110000,
		EMailServerAnzeigen = 111000,
		EMailServerBearbeiten = 111001,
		LizenzenZusatzmodule = 116000,
		GeraeteAnzeigen = 117000,
		GeraeteBearbeiten = 117001,
		BatteriemanagementAnzeigen = 118000,
		BatteriemanagementBearbeiten = 118001,
		SystemEinstellungenAnzeigen = 119000,
		SystemEinstellungenBearbeiten = 119001,
		/// <summary>
		/// Service and AnlagenInformationen use 143000 to 143003 but are declared among the System
		/// entries. DatenfelderAnzeigen at 112000 also appears after 142001, so the grouping in the
		/// source does not follow the numbers.
		/// </summary>
		ServiceAnzeigen = 143000,
		ServiceBearbeiten = 143001,
		AnlagenInformationenAnzeigen = 143002,
		AnlagenInformationenBearbeiten = 143003,

		BenutzerBenutzergruppen = 120000,
		BenutzerAnzeigen = 121000,
		BenutzerBearbeiten = 121001,

		BenutzergruppenAnzeigen = 122000,
		BenutzergruppenBearbeiten = 122001,

		ProgrammierkartenAnzeigen = 123000,
		ProgrammierkartenBearbeiten = 123001,
		ProgrammierkartenHinzufuegen = 123002,

		PasswortsicherheitAnzeigen = 124000,
		PasswortsicherheitBearbeiten = 124001,

		MandantenAnzeigen = 125000,
		MandantenBearbeiten = 125001,
		MandantenHinzufuegen = 125002,
		MandantenLoeschen = 125003,

		Meldungen = 130000,
		SystemmeldungenAnzeigen = 131000,
		SystemmeldungenBearbeiten = 131001,
		MeldungsweiterleitungAnzeigen = 133000,
		MeldungsweiterleitungBearbeiten = 133001,
		NotizenAnzeigen = 134000,
		NotizenBearbeiten = 134001,

		Datenmanagement = 140000,
		DatenschutzAnzeigen = 141000,
		DatenschutzBearbeiten = 141001,
		EinstellungenDatensicherungAnzeigen = 142000,
		EinstellungenDatensicherungBearbeiten = 142001,

		DatenfelderAnzeigen = 112000,
		DatenfelderBearbeiten = 112001,

		Importfunktionen = 114000,

		UebergabeprotokollAnzeigen = 115000,
		UebergabeprotokollBearbeiten = 115001,

		/// <summary>
		/// Each connection kind gets its own block of ten. LDAP at 144010 and Entra ID at 144030
		/// put ImportStarten at offset 2, which moves Hinzufuegen to 3 and Loeschen to 4.
		/// Middleware at 144020 keeps Hinzufuegen at 2 and Loeschen at 3.
		/// </summary>
		SchnittstellenManagerAnzeigen = 144000,
		LdapVerbindungAnzeigen = 144010,
		LdapVerbindungBearbeiten = 144011,
		LdapImportStarten = 144012,
		LdapVerbindungHinzufuegen = 144013,
		LdapVerbindungLoeschen = 144014,
		MiddlewareZugangAnzeigen = 144020,
		MiddlewareZugangBearbeiten = 144021,
		MiddlewareZugangHinzufuegen = 144022,
		MiddlewareZugangLoeschen = 144023,
		EntraIdVerbindungAnzeigen = 144030,
		EntraIdVerbindungBearbeiten = 144031,
		EntraIdImportStarten = 144032,
		EntraIdVerbindungHinzufuegen = 144033,
		EntraIdVerbindungLoeschen = 144034,

		Anlagenverwaltung = 150000,
		AnlagenverwaltungAnzeigen = 151000,
		AnlagenverwaltungBearbeiten = 151001,
		AnlagenverwaltungHinzufuegen = 151002,
		AnlagenverwaltungLoeschen = 151003,
	}

	// IDs, welche in einer anderen rollout Datei explizit hinzugefügt wurden, und deshalb immernoch in der Massenliste im Frontend auftauchen.
	public enum BerechtigungsobjektIdsWithProgrammiergeraeteNutzung : int
	{
		/// <summary>
		/// All 30 members here repeat a name and value from BerechtigungsobjektId exactly, so
		/// casting between the two enums through int yields the same-named member. A member added
		/// here keeps that property only if it uses the first enum's number.
		/// </summary>
		AenderungenFreigeben = 2101,		// Auch Programmiergerätbenutzung
		SchliessmedienHinzufuegen = 4102,
		SchliessmedienIdentifizieren = 4110,
		SchliessmedienKopieren = 4111,
		SchliessmedienDefektMarkieren = 4112,
		SchliessmedienSynchronisieren = 4116,
		SchliessmedienConvertToVn = 4119,
		SchliessmedienRemoveBerechtigungen = 4120,
		GeneralschliessmedienHinzufuegen = 4202,
		GeneralschliessmedienIdentifizieren = 4210,
		GeneralschliessmedienDefektMarkieren = 4211,
		GeneralschliessmedienSynchronisieren = 4215,
		GeneralschliessmedienConvertToVn = 4216,
		TuerkomponentenHinzufuegen = 6002,
		TuerkomponentenLoeschen = 6003,
		TuerkomponentenKopieren = 6010,
		TuerkomponenteDefektMarkieren = 6011,
		TuerkomponenteTuerZuordnen = 6012,
		TuerkomponenteSynchronisieren = 6014,
		TuerkomponenteUpdaten = 6015,
		TuerkomponenteAusAnlageLoesen = 6017,
		EinstellungenZeitprofileHinzufuegen = 9102,
		EinstellungenZeitprofileLoeschen = 9103,
		EinstellungenFeiertageBearbeiten = 9201,
		EinstellungenFeiertageHinzufuegen = 9202,
		EinstellungenFeiertageLoeschen = 9203,
		BenutzerBearbeiten = 121001,
		BenutzergruppenBearbeiten = 122001,
		ProgrammierkartenBearbeiten = 123001,
		ProgrammierkartenHinzufuegen = 123002,
	}

	/// <summary>
	/// One instance links a single group to a single permission, so a group with several
	/// permissions needs one instance per BerechtigungsobjektId.
	/// </summary>
	public long BenutzergruppeId { get; set; }
	public BerechtigungsobjektId Berechtigungsobjekt { get; set; }
}
