/*
 * Update kinds run from None (0) through Patch and Minor to Major (3).
 */
namespace blueControlAPI.Datamodell.DTO;

public enum UpdateKindDTO
{
    None,
    Patch,
    Minor,
    Major
}
