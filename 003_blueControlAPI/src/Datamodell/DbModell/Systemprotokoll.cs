/*
 * Stores one system log entry in tblSystemprotokoll as an event group, an event id and optional
 * extra text, and returns the ISystemprotokollManager service and the SystemProtokoll
 * field-control id.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblSystemprotokoll")]
    public class Systemprotokoll : BaseDataFields, IHasDataManager<Systemprotokoll>, IHasFeldsteuerungObjektId<Systemprotokoll>
    {
        /// <summary>
        /// Both enums are non-nullable, so [Required] never fails for them; an unset value is the
        /// enum's 0 and passes validation.
        /// </summary>
        [Required]
        [Column("ereignis_gruppe")]
        public SystemEreignisGruppe EreignisGruppe { get; set; }

        [Required]
        [Column("ereignis_id")]
        public SystemEreignis EreignisId { get; set; }

        [Column("ereignis_zusatz")]
        public string? EreignisZusatz { get; set; }

        public static new IBaseDataManager<Systemprotokoll> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISystemprotokollManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.SystemProtokoll;
        }
    }
}
