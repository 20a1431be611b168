/*
 * Declares how general identification media get their permissions. It can block a general medium
 * for newly added door components and create general permissions for offline or online door
 * components or for actuators. The optional id collections restrict which targets are handled.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.Worker.Berechtigungen;

public interface IBerechtigungenGeneralIdentmediumWorker
{
    Task GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(List<Tuerkomponente> listTuerkomponenten);

    Task ErzeugeGeneralBerechtigungenFuerOfflineTuerkomponentenAsync(IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlyCollection<long>? tuerkomponentenIds = null);

    Task ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync(IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlyCollection<long>? tuerkomponentenIds = null);

    Task ErzeugeGeneralBerechtigungenForAktorenAsync(
        IReadOnlyCollection<Schliessmedium> listIdentmedien,
        IReadOnlySet<long> aktorIds);

    /// <summary>
    /// The two overloads for adding missing general-key permissions differ only in their targets:
    /// an optional door-component list or a set of actuator ids. Both take the medium id, a
    /// blocking flag, the caller's permission list and the acting principal.
    /// </summary>
    Task ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(long identmediumId, bool identmediumSperren,
        List<Einzelschliessung> berechtList,
        IBlueControlPrincipal principal,
        IReadOnlyCollection<Tuerkomponente>? listTuerkomponenten = null);

    Task ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(long identmediumId, bool identmediumSperren, IReadOnlySet<long> aktorIds,
        List<Einzelschliessung> berechtList,
        IBlueControlPrincipal principal);
}
