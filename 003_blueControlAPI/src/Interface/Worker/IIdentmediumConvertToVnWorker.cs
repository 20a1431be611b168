/*
 * Declares a precondition check and the conversion of identification medium entity and DTO pairs
 * to VN.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker;

public interface IIdentmediumConvertToVnWorker
{
    Task<CheckIdentmedienConvertToVnPreconditionsDTO> CheckPreconditionsAsync();

    Task<IdentmedienConvertToVnResultDTO> ConvertToVnAsync(
        List<(Schliessmedium schliessmedium, SchliessmediumDTO dto)> identmedien);
}
