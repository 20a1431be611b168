/*
 * Declares updating the time profile references of door components, either from permission DTOs or
 * from a set of actuator ids.
 */
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Worker;

public interface ITuerkomponentenZeitprofilWorker
{
    Task UpdateTuerkomponentenZeitprofilReferenzenAsync(List<EinzelschliessungDTO> berechtigungen,
        IBlueControlPrincipal principal);

    Task UpdateTuerkomponentenZeitprofilReferenzenAsync(
        IReadOnlySet<long> aktorIds,
        IBlueControlPrincipal principal);
}
