/*
 * Registers the rows that EF Core writes into the database through migrations, as part of the
 * ApiDbContext model. One static method receives the ModelBuilder and, entity by entity, passes
 * HasData either fixed objects or lists built by the helper classes in the DataSeed.Data
 * namespace. Every one of these rows is stamped with the same timestamp. The rows refer to each
 * other by hard-coded keys. User 1 belongs to user group 1 and is the creator and editor of the
 * rows written out here, apart from the user groups and alarm settings, and several rows point at
 * Id 1 of another seeded table. Migrations compare this seed with the previous model snapshot, so
 * any edit to a value or key here turns into insert, update or delete statements in the next
 * migration.
 */
using System;
using System.Linq;
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DatabaseContext.DataSeed;
using blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DatabaseContext
{
	/// ***********************************************************************
	/// <summary>
	/// Klasse/Funktion: Die Entity-Klassen im ApiDbContext werden zur Beschreibung benötigt,
	///      um die Datentabellen und Strukturen entsprechend zu erstellen. Die Tabellen in der
	///      Datenbank sehen wie die definierten Entity-Klassen aus, denn sie werden aus den Klassen
	///      generiert.
	///      (derzeit nicht beachtet: Es wird nur zum Zugriff verwendet, wenn sich die Struktur nicht geändert hat.
	///      Ändert sich die Struktur der EntityKlasse, dann müssen im Powershell alle älteren Datenbank-Datentabellen
	///      gelöscht werden.)
	///      Welche Datentabellen erstellt werden, bestimmt der Aufruf der DbSets hier im ApiDbContext;
	///      Wann eine Tabelle (eine neue Tabelle) gebraucht wird, also in den ApiDbContext DbSet aufgenommen
	///      werden soll, bestimmt man, wenn im Controller Daten aus der Datenbank genutzt werden
	///      und man nicht damit auskommt, eine anorm-select-Abfrage zu nutzen wie bei den Timezones.
	///      Folgender Befehlt wird im Powershell-Terminal ausgeführt, wenn der Windows-Service gestoppt ist:
	///      C:\blueControlAPI>dotnet ef database update
	/// </summary>
	/// ***********************************************************************
	public sealed partial class ApiDbContext : DbContext
	{
		#region DataSeed

			/// <summary>
			/// Builds every seed row with an explicit primary key, because HasData needs one;
			/// renumbering a key makes the next migration delete the old row and insert a new one.
			/// AlarmEinstellung gets one row per value from EnumValues.GetValuesAlarmtypen, with Id
			/// = enum value + 1, so value 0 becomes Id 1 and value 3 becomes Id 4. Adding, removing
			/// or renumbering an alarm type therefore adds, drops or re-keys rows. Foreign keys
			/// rely on other seeded rows: Benutzer.BenutzergruppeId 1,
			/// SysteminfoAnsprechpartner.SysteminfoHeaderId 1, AufbuchberechtigungZeit.ZeitprofilId
			/// 1 and AufbuchberechtigungId 1, and Systemeinstellungen.LandId 2, which must match a
			/// row from DataLandRegion.GetDataLand. TemporaryPasswordValidity is written as 1 * 24,
			/// which evaluates to 24.
			/// </summary>
			private static void DataSeed(ModelBuilder modelBuilder)
			{
				// The localizer is used only once, by DataProtokollVorlage.GetVorlagen, so only
				// the ProtokollVorlage seed depends on it. Those rows take whatever text it
				// returns while the model is being built. If that output changes, the next
				// migration will contain updates for those rows.
				WeblateStringLocalizer T = WeblateStringLocalizer.Instance;
				// Every seed row, including the lists from the helper classes, receives this value
				// for Erstellt and Geaendert. Because it comes from ApiConst and not from the
				// clock, the seed stays the same between model builds. A value that changed on
				// each run would show up as row updates in every new migration.
				DateTime now = ApiConst.DbSeedDateTime;

				//////INSERT AufbuchIntervall (p_aufbuch_intervall)
				modelBuilder.Entity<AufbuchIntervall>().HasData(DataAufbuchIntervall.GetDataAufbuchIntervalle(now));

				//////INSERT AlarmEinstellung (p_alarm_parameter)
				modelBuilder.Entity<AlarmEinstellung>().HasData(EnumValues.GetValuesAlarmtypen()
					.Select(alarmtyp => new AlarmEinstellung()
					{
						Id = (int)alarmtyp + 1,
						Alarmtyp = alarmtyp,
						AlarmActive = IsAlarmBeiAuslieferungAktiv(alarmtyp),
						ShowInDashboard = IsAlarmBeiAuslieferungImDashboard(alarmtyp),
						Quittierung = WirdAlarmBeiAuslieferungQuittiert(alarmtyp),
						ErstelltBenutzerId = null,
						Erstellt = now,
						GeaendertBenutzerId = null,
						Geaendert = now,
					}));

				//////INSERT Benutzergruppe (s_bd_benutzergruppe)
				modelBuilder.Entity<Benutzergruppe>().HasData(new[]
				{
					new Benutzergruppe()
					{
						// Group 1 is the only one marked as Systemgruppe, and the seeded system
						// user, Benutzer Id 1, points to it through BenutzergruppeId = 1. Group 2
						// is seeded with every feature flag enabled, but no user is seeded into it
						// here. Both groups leave ErstelltBenutzerId and GeaendertBenutzerId null,
						// whereas the other fixed rows in this method point at user 1.
						Id = 1,
						Bezeichnung = "System",
						Beschreibung = "System",
						Systemgruppe = true,
						BattMangStammdaten = false,
						BattMangAuswertungen = false,
						ProgrammiergeraeteNutzung = false,
						AnmeldungMitKarte = false,
						EnableExport = false,
						DisableTuerTableau = true,
						DisableBuchungenTuerTableau = true,
						DisableMitarbeiterTableau = true,
						ErstelltBenutzerId = null,
						Erstellt = now,
						GeaendertBenutzerId = null,
						Geaendert = now,
					},
					new Benutzergruppe()
					{
						Id = 2,
						Bezeichnung = "Admin",
						Beschreibung = "Admin",
						Systemgruppe = false,
						BattMangStammdaten = true,
						BattMangAuswertungen = true,
						ProgrammiergeraeteNutzung = true,
						AnmeldungMitKarte = true,
						EnableExport = true,
						DisableTuerTableau = true,
						DisableBuchungenTuerTableau = true,
						DisableMitarbeiterTableau = true,
						ErstelltBenutzerId = null,
						Erstellt = now,
						GeaendertBenutzerId = null,
						Geaendert = now,
					},
				});

				//////INSERT BenutzergruppeBerechtigung (s_bd_benutzer_usergruppe)
				modelBuilder.Entity<BenutzergruppeBerechtigung>().HasData(DataBenutzergruppeBerechtigung.GetDataBenutzergruppeBerechtigung(now));

				//////INSERT Benutzer (s_bd_benutzer)
				modelBuilder.Entity<Benutzer>().HasData(
					new Benutzer()
					{
						Id = 1,
						BenutzergruppeId = 1,
						BenutzerName = "System",
						NameKurz = "system",
						Beschreibung = "Systemuser",
						Passwort = "",
						Salt = "",
						Systembenutzer = true,
						Gesperrt = false,
						SperreSystemwartung = false,
						ProgrammierkarteId = null,
						Abmeldezeit = 5,
						SpracheCbNr = GlobalEnums.Sprache.Deutsch,
						EmailAdresse = "",
						LdapBenutzer = "",
						CheckLdapPasswort = false,
						EnableHinweisAustrittsverwaltung = false,
						Anmeldestatus = false,
						LetzteAnmeldung = null,
						LetzteFehlgeschlageneAnmeldung = null,
						FehlgeschlageneAnmeldungen = 0,
						ExportParams = "",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT FeiertagAllgemein (p_allgemeiner_feiertag)
				modelBuilder.Entity<FeiertagAllgemein>().HasData(DataFeiertag.GetDataFeiertagAllgemein(now));

				//////INSERT FeiertagRegional (p_regionaler_feiertag)
				modelBuilder.Entity<FeiertagRegional>().HasData(DataFeiertag.GetDataFeiertagRegional(now));

				//////INSERT Feldsteuerung (p_feldsteuerung_felddetails)
				modelBuilder.Entity<Feldsteuerung>().HasData(DataFeldsteuerung.GetDataFeldsteuerung(now));

				//////INSERT HotelArbeitsplatz (p_hotel_arbeitsplatz)
				modelBuilder.Entity<HotelArbeitsplatz>().HasData(
					new HotelArbeitsplatz()
					{
						Id = 1,
						Bezeichnung = "@@Rezeption",
						TuerkomponenteId = null,
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT Kommunikationsgruppe (p_funknetzwerk_struktur)
				modelBuilder.Entity<Kommunikationsgruppe>().HasData(DataKommunikationsgruppe.GetDataKommunikationsgruppe(now));

				//////INSERT Land (p_land)
				modelBuilder.Entity<Land>().HasData(DataLandRegion.GetDataLand(now));

				//////INSERT Lizenz (s_bd_lizenz)
				modelBuilder.Entity<Lizenz>().HasData(
					new Lizenz()
					{
						Id = 1,
						Modulnummer = Datamodell.DTO.LizenzDTO.Modulnummern.Basislizenz,
						Lizenzkey = "",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT PersonReserveBezeichnung (s_bd_personal_bezeichnung)
				modelBuilder.Entity<PersonReserveBezeichnung>().HasData(
					new PersonReserveBezeichnung()
					{
						Id = 1,
						Bezeichnung = "PersonReserveWm1",
						Beschreibung = "PersonReserveWm1",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 2,
						Bezeichnung = "PersonReserveWm2",
						Beschreibung = "PersonReserveWm2",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 3,
						Bezeichnung = "PersonReserveWm3",
						Beschreibung = "PersonReserveWm3",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 4,
						Bezeichnung = "PersonReserveWm4",
						Beschreibung = "PersonReserveWm4",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 5,
						Bezeichnung = "PersonReserveWm5",
						Beschreibung = "PersonReserveWm5",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 6,
						Bezeichnung = "PersonReserveStr1",
						Beschreibung = "PersonReserveStr1",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 7,
						Bezeichnung = "PersonReserveStr2",
						Beschreibung = "PersonReserveStr2",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 8,
						Bezeichnung = "PersonReserveStr3",
						Beschreibung = "PersonReserveStr3",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 9,
						Bezeichnung = "PersonReserveStr4",
						Beschreibung = "PersonReserveStr4",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 10,
						Bezeichnung = "PersonReserveStr5",
						Beschreibung = "PersonReserveStr5",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 11,
						Bezeichnung = "PersonReserveDate1",
						Beschreibung = "PersonReserveDate1",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 12,
						Bezeichnung = "PersonReserveDate2",
						Beschreibung = "PersonReserveDate2",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 13,
						Bezeichnung = "PersonReserveDate3",
						Beschreibung = "PersonReserveDate3",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 14,
						Bezeichnung = "PersonReserveDate4",
						Beschreibung = "PersonReserveDate4",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new PersonReserveBezeichnung()
					{
						Id = 15,
						Bezeichnung = "PersonReserveDate5",
						Beschreibung = "PersonReserveDate5",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT Region (p_region)
				modelBuilder.Entity<Region>().HasData(DataLandRegion.GetDataRegion(now));

				//////INSERT Systemdaten (s_bd_systemdaten)
				modelBuilder.Entity<Systemdaten>().HasData(
					new Systemdaten()
					{
						Id = 1,
						Systemnummer = "000000",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT Systemeinstellungen (s_bd_einstellung)
				modelBuilder.Entity<Systemeinstellungen>().HasData(
					new Systemeinstellungen()
					{
						Id = 1,
						LandId = 2,			//LänderID von Deutschland
                        SetupStatus = Datamodell.DTO.SetupStatus.Start,
						HotlineCodeCounter = 0,
						MinPasswordLength = 8,
						PasswortUpperLowerCase = true,
						PasswortNumeral = true,
						PasswortSpecialCharacter = true,
						TemporaryPasswordValidity = 1 * 24,
						DatabaseBackupAlarmAfterNumberDays = 3,
						BewegungsdatenDeleteActive = true,
						BewegungsdatenDeleteIntervalltyp = GlobalEnums.ZeitIntervalltyp.Tage,
						BewegungsdatenDeleteValue = 90,
						PersonendatenDeleteActive = true,
						PersonendatenDeleteIntervalltyp = Datamodell.DTO.IntervalltypPersonendaten.Tage,
						PersonendatenDeleteValue = 30,
						GastPersonendatenDeleteActive = false,
						GastPersonendatenDeleteIntervalltyp = GlobalEnums.ZeitIntervalltyp.Jahre,
						GastPersonendatenDeleteValue = 3,
						HotelStandardCheckOutZeit = new TimeOnly(17, 00),
						RemoteErrorMonitoring = true,
						PinSilentAlarm = "",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT SysteminfoAnsprechpartner (s_bd_systeminfo_ansprechpartner)
				modelBuilder.Entity<SysteminfoAnsprechpartner>().HasData(
					new SysteminfoAnsprechpartner()
					{
						Id = 1,
						SysteminfoHeaderId = 1,
						PartnerKategorie = Datamodell.DTO.SysteminfoAnsprechpartnerDTO.PartnerKategorien.Firma,
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new SysteminfoAnsprechpartner()
					{
						Id = 2,
						SysteminfoHeaderId = 1,
						PartnerKategorie = Datamodell.DTO.SysteminfoAnsprechpartnerDTO.PartnerKategorien.Ansprechpartner,
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new SysteminfoAnsprechpartner()
					{
						Id = 3,
						SysteminfoHeaderId = 1,
						PartnerKategorie = Datamodell.DTO.SysteminfoAnsprechpartnerDTO.PartnerKategorien.Haendler,
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT SysteminfoHeader (s_bd_systeminfo_header)
				modelBuilder.Entity<SysteminfoHeader>().HasData(
					new SysteminfoHeader()
					{
						Id = 1,
						Bezeichnung = "",
						Beschreibung = "",
						Haendlerbezeichnung = "",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT Tuerart (p_tuer_art)
				modelBuilder.Entity<Tuerart>().HasData(
					new Tuerart()
					{
						Id = 1,
						Bezeichnung = "@@AllgemeineTür",
						Beschreibung = "@@AllgemeineTür",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new Tuerart()
					{
						Id = 2,
						Bezeichnung = "@@Eingangstür",
						Beschreibung = "@@Eingangstür",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new Tuerart()
					{
						Id = 3,
						Bezeichnung = "@@Einzeltür",
						Beschreibung = "@@Einzeltür",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new Tuerart()
					{
						Id = 4,
						Bezeichnung = "@@Durchgangstür",
						Beschreibung = "@@Durchgangstür",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT TuerReserveBezeichnung (s_bd_tuer_bezeichnung)
				modelBuilder.Entity<TuerReserveBezeichnung>().HasData(
					new TuerReserveBezeichnung()
					{
						Id = 1,
						Bezeichnung = "TuerReserveWm1",
						Beschreibung = "TuerReserveWm1",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 2,
						Bezeichnung = "TuerReserveWm2",
						Beschreibung = "TuerReserveWm2",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 3,
						Bezeichnung = "TuerReserveWm3",
						Beschreibung = "TuerReserveWm3",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 4,
						Bezeichnung = "TuerReserveWm4",
						Beschreibung = "TuerReserveWm4",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 5,
						Bezeichnung = "TuerReserveWm5",
						Beschreibung = "TuerReserveWm5",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 6,
						Bezeichnung = "TuerReserveStr1",
						Beschreibung = "TuerReserveStr1",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 7,
						Bezeichnung = "TuerReserveStr2",
						Beschreibung = "TuerReserveStr2",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 8,
						Bezeichnung = "TuerReserveStr3",
						Beschreibung = "TuerReserveStr3",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 9,
						Bezeichnung = "TuerReserveStr4",
						Beschreibung = "TuerReserveStr4",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					},
					new TuerReserveBezeichnung()
					{
						Id = 10,
						Bezeichnung = "TuerReserveStr5",
						Beschreibung = "TuerReserveStr5",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT Zeitprofil (p_zeitprofil_akz_de)
				modelBuilder.Entity<ZeitprofilHeader>().HasData(DataZeitprofil.GetDataZeitprofilHeader(now));

				//////INSERT ZeitprofilTagesliste (p_zeitprofil_liste)
				modelBuilder.Entity<ZeitprofilTagesliste>().HasData(DataZeitprofil.GetDataZeitprofilTagesliste(now));

				//////INSERT ProtokollVorlage (s_bd_protokoll_vorlage_zeile)
				modelBuilder.Entity<ProtokollVorlage>().HasData(DataProtokollVorlage.GetVorlagen(T, now));

				//////INSERT AufbuchBerechtigungen (p_aufbuch_berechtigung_de)
				modelBuilder.Entity<Aufbuchberechtigung>().HasData(
					new Aufbuchberechtigung()
					{
						Id = 1,
						Nummer = 1,
						Bezeichnung = "@@AllgemeineAufbuchberechtigung",
						Beschreibung = "@@AllgemeineAufbuchberechtigungBeschreibung",
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

				//////INSERT AufbuchBerechtigungZeiten (p_aufbuch_berechtigung_zeit_de)
				modelBuilder.Entity<AufbuchberechtigungZeit>().HasData(
					new AufbuchberechtigungZeit()
					{
						Id = 1,
						ZeitprofilId = 1,
						AufbuchberechtigungId = 1,
						GueltigVon = new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc),
						GueltigBis = null,
						ErstelltBenutzerId = 1,
						Erstellt = now,
						GeaendertBenutzerId = 1,
						Geaendert = now,
					}
				);

			}

		#endregion

	}

}
