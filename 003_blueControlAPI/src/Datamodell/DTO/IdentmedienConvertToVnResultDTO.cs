/*
 * Reports the outcome of converting identmedien to VN: the checked preconditions plus counts of
 * requested, converted, locked, defect and otherwise unconverted media.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO
{
    public class IdentmedienConvertToVnResultDTO
    {
        /// <summary>
        /// Defaults to the firmware-update-not-necessary result, so a new instance never has null
        /// preconditions.
        /// </summary>
        public CheckIdentmedienConvertToVnPreconditionsDTO Preconditions { get; set; } = CheckIdentmedienConvertToVnPreconditionsDTO.FirmwareupdateNotNecessary();
        public long IdentmedienConversionRequestedCount { get; set; }
        public long IdentmedienConvertedCount { get; set; }
        public long IdentmedienLockedCount { get; set; }
        public long IdentmedienDefectCount { get; set; }
        public long IdentmedienNotConvertedForOtherReasonsCount { get; set; }
    }
}
