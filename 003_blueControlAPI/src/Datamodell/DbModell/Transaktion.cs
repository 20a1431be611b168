using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
	/// <summary>
	/// One row per transfer of locking data, from creation through approval and transfer to
	/// completion, mapped to tblTransaktionen.
	/// </summary>
	[Table("tblTransaktionen")]
	public class Transaktion : BaseDataFields, IHasDataManager<Transaktion>, IHasFeldsteuerungObjektId<Transaktion>
	{
		/// <summary> Aktor ist der Zuleser, der die Schliessmediumdaten ausgelesen hat </summary>
		[Column("aktor_id")]
		[ForeignKey("AktorId")]
		public long? AktorId { get; set; }
		/// <summary>
		/// Navigation for AktorId; stays null when no reader is linked.
		/// </summary>
		public Aktor? Aktor { get; set; }

		/// <summary> Berechtigung ist der Transponder, der ausgelesen wurde </summary>
		[Column("berechtigung_id")]
		[ForeignKey("BerechtigungId")]
		public long? BerechtigungId { get; set; }
		/// <summary>
		/// Navigation typed as Einzelschliessung although the property is named Berechtigung; the
		/// foreign key is BerechtigungId.
		/// </summary>
		public Einzelschliessung? Berechtigung { get; set; }

		/// <summary> HotÜbertragung, ColdÜbertragung (Dienstauftrag an Knoten ist erforderlich), Ereignis (von Knoten aus) </summary>
		[Column("transaktionstyp")]
		public TransaktionsTyp Transaktionstyp { get; set; } = TransaktionsTyp.Default;

		/// <summary>Typ der geschriebenen Transaktion gemäß enumTransaktionstypen (normal= ohne Warten, 64 = wartend...)
		///	<br />     1 = Normale Transaktion              </br>
		///	<br />    65 = warten.                          </br>
		///	<br />    66 = warten auf Erlaubnis             </br>
		///	<br />   129 = Mehrfache Transaktion           </br>
		///	<br />   193 = Mehrfach warten auf Erlaubnis   </br>
		///	<br />   257 = Angebuchte Transaktion          </br>
		///	<br />   321 = Angebuchte warten auf OK        </br>
		///	<br />   322 = Angebuchte warten auf Erlaubnis </br>
		///	<br />   385 = Angebuchte Mehrfach Transaktion </br>
		///	<br />   449 = Angebuchte Mehrfach warten auf OK   </br>
		///	<br />   450 = Angebuchte Mehrfach warten auf Erlaubnis   </br>
		///	<br />   513 = Normale Transaktion TS                 </br>
		///	<br />   577 = warten. TS                             </br>
		///	<br />   578 = warten auf Erlaubnis. TS               </br>
		///	<br />   769 = Mehrfache Transaktion TS               </br>
		///	<br />   833 = Mehrfach warten auf Erlaubnis TS      </br>
		///	<br />  1025 = Angebuchte Transaktion TS             </br>
		///	<br />  1089 = Angebuchte warten auf OK. TS          </br>
		///	<br />  1090 = Angebuchte warten auf Erlaubnis. TS     </br>
		///	<br />  1153 = Angebuchte Mehrfach Transaktion TS         </br>
		///	<br />  1217 = Angebuchte Mehrfach warten auf OK TS      </br>
		///	<br />  1218 = Angebuchte Mehrfach warten auf Erlaubnis TS  </br>
		///	<br /> 40001 = Dienstauftrag wurde erledigt         </br>
		///    <para>Quelle: Knoten_Ansteuerung.docx </para>
		///    <para>Quelle: Dokumentenmanagement/70_Schnittstellenspezifikation_V1_0.docx </para>
		/// </summary> 
		[Column("transaktionsart")]
		public int TransaktionsArt { get; set; }

		/// <summary> F, ET, A, V, VE, Ausgelagert </summary>
		[Column("transaktionsstatus")]
		public TransaktionsStatus Transaktionsstatus { get; set; } = TransaktionsStatus.Default;

		/// Abhängige Transaktionen, die zusammengehören
		[Column("transaktionsgruppe")]
		public int? Transaktionsgruppe { get; set; }

		/// <summary> br_benutzer.Benutzernummer, der als erstes zitiert (darf nicht null sein) war </summary>
		[Column("benutzer_id")]
		[ForeignKey("BenutzerId")]
		public long? BenutzerId { get; set; }
		/// <summary>
		/// Explicitly null until loaded or assigned, matching the nullable BenutzerId even though
		/// the summary says it must not be null.
		/// </summary>
		public Benutzer? Benutzer { get; set; } = null;

		/// <summary> br_benutzer.Benutzernummer, der der der letzte berechtigt hat </summary>
		[Column("benutzergenehmigt_id")]
		[ForeignKey("BenutzergenehmigtId")]
		public long? BenutzergenehmigtId { get; set; }
		/// <summary>
		/// Separate from Benutzer so the first and the last approving user can differ.
		/// </summary>
		public Benutzer? Benutzergenehmigt { get; set; }

		/// <summary> Transport durch USB, VN Treiber, Onlinetreiber </summary>
		[Column("transport")]
		public TransaktionsTransport Transport { get; set; } = TransaktionsTransport.Default;

		/// <summary> Medium auf der die Daten eingeschrieben wurden. Kann Transponder, USB-Stick, Token, Onlinetreiber... sein. </summary>
		[Column("transportiert_id")]
		public long? TransportiertId { get; set; }

		/// <summary>
		/// Capped at 512 characters by the column length; longer payloads fail validation or the
		/// database write.
		/// </summary>
		[MaxLength(512)]
		[Column("daten")]
		public string? Daten { get; set; }

		/// <summary>
		/// Not nullable, so an unset value is stored as 0.
		/// </summary>
		[Column("aid")]
		public long Aid { get; set; }

		/// <summary>
		/// Unsigned, so it can never be negative; 0 is what a new row holds.
		/// </summary>
		[Column("fehlercode")]
		public uint Fehlercode { get; set; }

		[Column("fehlertext")]
		public string? Fehlertext { get; set; }

		/// <summary>
		/// DateTime.MinValue stands for not yet reached on the non-nullable timestamps; check for
		/// MinValue, not null.
		/// </summary>
		[Column("zeitpunktgenehmigt")]
		public DateTime Zeitpunktgenehmigt { get; set; } = DateTime.MinValue;

		[Column("zeitpunkterzeugt")]
		public DateTime Zeitpunkterzeugt { get; set; } = DateTime.MinValue;

		/// <summary>
		/// Nullable unlike its neighbours, yet still defaults to MinValue, so both null and
		/// MinValue can mean not transferred.
		/// </summary>
		[Column("zeitpunktuebertragung")]
		public DateTime? Zeitpunktuebertragung { get; set; } = DateTime.MinValue;

		[Column("zeitpunktabschluss")]
		public DateTime Zeitpunktabschluss { get; set; } = DateTime.MinValue;

		[Column("schliessmedium_id")]
		[ForeignKey("SchliessmediumId")]
		public long? SchliessmediumId { get; set; }
		public Schliessmedium? Schliessmedium { get; set; }


		/// <summary>
		/// The ForeignKey attribute here names a constraint-style string rather than the ZkzId
		/// property, unlike the other relations in this class.
		/// </summary>
		[Column("zkz_id")]
		[ForeignKey("FK_tblTransaktionen_tblZkz_zkz_id")]
		public long? ZkzId { get; set; }
		public Zkz? ZkZ { get; set; }

		[Column("vn_befehl_local_id")]
		[ForeignKey("VnBefehlLocalId")]
		public long? VnBefehlLocalId { get; set; }
		public VnBefehlLocal? VnBefehlLocal { get; set; }

		/// <summary>
		/// Static so generic code can obtain the manager from the type alone; the null-forgiving
		/// operator assumes ITransaktionenManager is registered.
		/// </summary>
		public static IBaseDataManager<Transaktion> GetDataManager(IApiEnvironment apiEnvironment)
		{
			return apiEnvironment.ResolveService<ITransaktionenManager>()!;
		}

		/// <summary>
		/// Fixed key used for field-level control of this entity.
		/// </summary>
		public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
		{
			return FeldsteuerungDTO.FeldsteuerungObjektId.Transaktion;
		}
	}
}
