/*
 * Stores a programming adapter's hardware and firmware version parts in tblProgrammierAdapter,
 * alongside the fields inherited from BaseDataFields. It also implements
 * IProgrammieradapterVersionInfos. Static hooks resolve IProgrammierAdapterManager and return the
 * ProgrammierAdapter field-control id without an instance.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblProgrammierAdapter")]
    public class ProgrammierAdapter : BaseDataFields, IProgrammieradapterVersionInfos, IHasDataManager<ProgrammierAdapter>, IHasFeldsteuerungObjektId<ProgrammierAdapter>
    {

        /// <summary>
        /// An unsigned 32-bit column, so a value such as 3000000000 fits here, although it exceeds
        /// int.MaxValue.
        /// </summary>
        [Column("lanbenex")]
        public UInt32 LanbeNex { get; set; }

        /// <summary>
        /// Hardware version is split into system id, type id and iteration, each a separate int
        /// column.
        /// </summary>
        [Column("hw_version_system_id")]
        public int HwVersionSystemId { get; set; }

        [Column("hw_version_typ_id")]
        public int HwVersionTypId { get; set; }

        [Column("hw_version_iteration")]
        public int HwVersionIteration { get; set; }

        /// <summary>
        /// Firmware version is split into three int columns: 2.5.1 is stored as FwVersionMajor 2,
        /// FwVersionMinor 5 and FwVersionPatch 1. Comparisons must therefore go part by part, not
        /// on a combined string.
        /// </summary>
        [Column("fw_version_major")]
        public int FwVersionMajor { get; set; }

        [Column("fw_version_minor")]
        public int FwVersionMinor { get; set; }

        [Column("fw_version_patch")]
        public int FwVersionPatch { get; set; }

        /// <summary>
        /// The only property in this class without a [Column] attribute.
        /// </summary>
        public bool FirmwareupdateAvailable { get; set; }

        public static new IBaseDataManager<ProgrammierAdapter> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IProgrammierAdapterManager>();
        }

        public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
        {
            return FeldsteuerungDTO.FeldsteuerungObjektId.ProgrammierAdapter;
        }
    }
}
