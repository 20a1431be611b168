/*
 * Checks a pending set of permission assignments together before they are assigned.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.Helper.Berechtigungen;

public interface IBerechtigungenValidator
{
    /// <summary>
    /// All five assignment collections arrive in one call, so checks can span kinds; the Task
    /// returns no result value.
    /// </summary>
    Task ValidateZuzuordnendeBerechtigungenAsync(
        IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listAktorZuGruppenschliessungsbausteinZuordnung,
        IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>
            listGruppenschliessungsbausteinZuGruppenschliessungZuordnung,
        IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listAktorZuGruppenschliessungZuordnung,
        IReadOnlyCollection<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung,
        IReadOnlyCollection<EinzelschliessungDTO> listIdentmediumAnAktorBerechtigungen);
}
