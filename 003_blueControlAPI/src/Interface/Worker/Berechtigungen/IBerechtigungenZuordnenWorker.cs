/*
 * Declares one batch entry point that assigns permissions of every kind and returns the resulting
 * permission DTOs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.Worker.Berechtigungen;

public interface IBerechtigungenZuordnenWorker
{
    /// <summary>
    /// Takes five assignment kinds at once: actuator to building block, building block to group,
    /// actuator to group, medium to group and medium to actuator. By default it runs in a
    /// transaction, writes a protocol and works all-or-nothing.
    /// </summary>
    Task<List<BerechtigungDTO>> ZuordnenAsync(
        IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listAktorZuGruppenschliessungsbausteinZuordnung,
        IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>
            listGruppenschliessungsbausteinZuGruppenschliessungZuordnung,
        IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listAktorZuGruppenschliessungZuordnung,
        IReadOnlyCollection<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung,
        IReadOnlyCollection<EinzelschliessungDTO> listIdentmediumAnAktorBerechtigungen,
        IBlueControlPrincipal principal,
        bool createKomplettTransaktionen = false, bool withTransaction = true, bool setAbgeschlossen = false,
        bool writeProtokoll = true, bool disableEntityBeforeAddingChecks = false, bool allOrNothing = true);
}
