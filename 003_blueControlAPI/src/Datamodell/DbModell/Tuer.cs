/*
 * Maps one door to table tblTueren through data annotations. Each door has a required name and
 * site, and optional references to a group, a door type and five reserve value sets, plus five
 * free reserve texts and its components. Two static methods connect the type to the API: one gets
 * the door manager from an IApiEnvironment, the other returns the field-control key Tuer.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.General;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
	[Table("tblTueren")]
	public class Tuer : BaseDataFields, IHasDataManager<Tuer>, IHasFeldsteuerungObjektId<Tuer>
	{
		/// <summary> 
		/// Die Tuernummer stellt die ID der Tür im BlueControl-System da. Sie ist fest vergeben. 
		/// Die ID ist nicht eindeutig und kann auch in anderen Standorten vorhanden sein.
		/// </summary>
		[Column("tuernummer")]
		public int? Tuernummer { get; set; }

		/// <summary>
		/// The C# required modifier and [Required] both apply, so an instance cannot be created in
		/// code without a name, and the column is mandatory.
		/// </summary>
		[Required]
		[Column("tuername")]
		[FeldMitPrefixAnonymisieren("Tür ")]
		public required string Tuername { get; set; }

		/// <summary>
		/// Each text that is anonymised with a prefix has its own prefix: Tuername uses "Tür ",
		/// this field uses "T", and Bemerkungen uses "Bemerkungen ".
		/// </summary>
		[Column("kurzbezeichnung")]
		[FeldMitPrefixAnonymisieren("T")]
		public string? Kurzbezeichnung { get; set; }

		/// <summary>
		/// Group and type are optional links, so a door may have neither.
		/// </summary>
		[Column("tuergruppe_id")]
		[ForeignKey("TuergruppeId")]
		public long? TuergruppeId { get; set; }
		public Tuergruppe? Tuergruppe { get; set; }

		[Column("tuerart_id")]
		[ForeignKey("TuerartId")]
		public long? TuerartId { get; set; }
		public Tuerart? Tuerart { get; set; }

		[Required]
		[Column("standort_id")]
		[ForeignKey("StandortId")]
		public long StandortId { get; set; }
		/// <summary>
		/// The site is mandatory, so StandortId is a non-null long, but the navigation stays null
		/// until it is loaded or set; null! only silences the compiler warning.
		/// </summary>
		public Standort Standort { get; set; } = null!;

		[Column("bemerkungen")]
		[FeldMitPrefixAnonymisieren("Bemerkungen ")]
		public string? Bemerkungen { get; set; }

		/// <summary>
		/// There are five separate optional reserve links, and each one points to its own value-set
		/// type.
		/// </summary>
		[Column("tuer_reserve_wm_1_id")]
		[ForeignKey("TuerReserveWm1Id")]
		public long? TuerReserveWm1Id { get; set; }
		public TuerReserveWm1? TuerReserveWm1 { get; set; }

		[Column("tuer_reserve_wm_2_id")]
		[ForeignKey("TuerReserveWm2Id")]
		public long? TuerReserveWm2Id { get; set; }
		public TuerReserveWm2? TuerReserveWm2 { get; set; }

		[Column("tuer_reserve_wm_3_id")]
		[ForeignKey("TuerReserveWm3Id")]
		public long? TuerReserveWm3Id { get; set; }
		public TuerReserveWm3? TuerReserveWm3 { get; set; }

		[Column("tuer_reserve_wm_4_id")]
		[ForeignKey("TuerReserveWm4Id")]
		public long? TuerReserveWm4Id { get; set; }
		public TuerReserveWm4? TuerReserveWm4 { get; set; }

		[Column("tuer_reserve_wm_5_id")]
		[ForeignKey("TuerReserveWm5Id")]
		public long? TuerReserveWm5Id { get; set; }
		public TuerReserveWm5? TuerReserveWm5 { get; set; }

		/// <summary>
		/// The reserve texts carry [FeldAnonymisieren], which takes no prefix.
		/// </summary>
		[Column("tuer_reserve_str_1")]
		[FeldAnonymisieren]
		public string? TuerReserveStr1 { get; set; }

		[Column("tuer_reserve_str_2")]
		[FeldAnonymisieren]
		public string? TuerReserveStr2 { get; set; }

		[Column("tuer_reserve_str_3")]
		[FeldAnonymisieren]
		public string? TuerReserveStr3 { get; set; }

		[Column("tuer_reserve_str_4")]
		[FeldAnonymisieren]
		public string? TuerReserveStr4 { get; set; }

		[Column("tuer_reserve_str_5")]
		[FeldAnonymisieren]
		public string? TuerReserveStr5 { get; set; }

		/// <summary>
		/// This is null when the components have not been loaded.
		/// </summary>
		public ICollection<Tuerkomponente>? Tuerkomponenten { get; set; }

		public static IBaseDataManager<Tuer> GetDataManager(IApiEnvironment apiEnvironment)
		{
			// The ! operator assumes that ITuerenManager is registered in the environment.
			return apiEnvironment.ResolveService<ITuerenManager>()!;
		}

		public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
		{
			return FeldsteuerungDTO.FeldsteuerungObjektId.Tuer;
		}
	}
}
