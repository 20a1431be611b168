/*
 * Declares reading and writing of extended parameters for door components and ZKZ units. For a
 * door component, the read returns a pair for the component and its touch terminal, and either
 * part may be null. The write takes one update list for each.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO.Expert;

namespace blueControlAPI.Interface.Worker;

public interface IExtendedParametersWorker
{
    Task<(ComponentStateDto? ComponentState, ComponentStateDto? TouchTerminalState)> GetExtendedParametersAsync(Tuerkomponente doorComponent);

    Task SetExtendedParametersAsync(Tuerkomponente doorComponent,
        List<ParameterUpdateDto> componentParameters, List<ParameterUpdateDto> touchTerminalParameters);

    Task<ComponentStateDto> GetExtendedParametersAsync(Zkz zkz);

    Task SetExtendedParametersAsync(Zkz zkz, List<ParameterUpdateDto> componentParameters);
}
