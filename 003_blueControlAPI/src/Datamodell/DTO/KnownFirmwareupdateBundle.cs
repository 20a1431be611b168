/*
 * The only member starts at 1, so the default value 0 matches no bundle.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum KnownFirmwareupdateBundle
{
    IdentmediumConvertToVn = 1,
}
