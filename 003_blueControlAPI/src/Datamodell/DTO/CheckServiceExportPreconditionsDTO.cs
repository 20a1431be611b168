
/*
 * Record pairing a SupportStatus value with a flag telling whether upload is supported.
 */
namespace blueControlAPI.Datamodell.DTO;

public record CheckServiceExportPreconditionsDTO(
    CheckServiceExportPreconditionsDTO.SupportStatus    Status,
    bool                                                UploadSupported
)
{
    /// <summary>
    /// AllSet is 0, so default(SupportStatus) equals AllSet.
    /// </summary>
    public enum SupportStatus
    {
        AllSet,
        DbAccessRightsMissing,
        DbAccessRightsMinimal
    }
}
