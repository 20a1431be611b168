/*
 * Writes permission protocol entries for five kinds of assignment DTO collections. Each kind has
 * its own WriteProtokollAsync overload, chosen at compile time by the collection's element type,
 * and each takes the acting principal and an AktionsTyp.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Interface.Helper.Berechtigungen;

public interface IBerechtigungenProtokollWriter
{
    /// <summary>
    /// In every overload aktionsTyp defaults to AktionsTyp.Angelegt, so callers pass it only for
    /// other actions.
    /// </summary>
    Task WriteProtokollAsync(
        IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> berechtigungenList, IBlueControlPrincipal principal,
        AktionsTyp aktionsTyp = AktionsTyp.Angelegt);

    Task WriteProtokollAsync(
        IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> berechtigungenList, IBlueControlPrincipal principal,
        AktionsTyp aktionsTyp = AktionsTyp.Angelegt);

    Task WriteProtokollAsync(
        IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> berechtigungenList,
        IBlueControlPrincipal principal, AktionsTyp aktionsTyp = AktionsTyp.Angelegt);

    Task WriteProtokollAsync(
        IReadOnlyCollection<GruppenschliessungDTO> berechtigungenList, IBlueControlPrincipal principal,
        AktionsTyp aktionsTyp = AktionsTyp.Angelegt);

    Task WriteProtokollAsync(
        IReadOnlyCollection<EinzelschliessungDTO> berechtigungenList, IBlueControlPrincipal principal,
        AktionsTyp aktionsTyp = AktionsTyp.Angelegt);
}
