/*
 * Exposes the labels of the person reserve fields as a value set that can only be read. Reading
 * comes from the base value-set manager, while adding and deleting are overridden to do nothing.
 * Change logging and the pre-cache counter are switched on.
 */
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using AktionsTyp = blueControlAPI.Helper.GlobalEnums.AktionsTyp;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Datenmanager Personen-Reservefelder Bezeichnungen-Wertemenge.
/// Diese Wertemenge kann nicht per API bearbeitet werden, sondern nur lesend abgerufen werden.
/// Add und Delete liefern keine Exception, sondern nur nichts.
/// </summary>
public class PersonReserveBezeichnungenManager(IApiEnvironment apiEnvironment) :
        BaseWertemengenManager<PersonReserveBezeichnung, WertemengeDTO>(apiEnvironment), IPersonReserveBezeichnungenManager
{
    public override bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter => true;

    /// <summary>
    /// Uses the label text as the protocol index and falls back to the Id when the label is null.
    /// For example, Id 7 with no label gives "7".
    /// </summary>
    protected override string SetProtokollIndexBezeichnung(PersonReserveBezeichnung entity,
        AktionsTyp aktionsTyp)
        => entity.Bezeichnung ?? entity.Id.ToString();

    /// <summary>
    /// Returns a completed task without storing anything, so callers get no error and nothing is
    /// written.
    /// </summary>
    public override Task AddAsync(PersonReserveBezeichnung entity,
        IBlueControlPrincipal principal,
        bool withTransaction = true) => Task.CompletedTask;

    public override Task DeleteAsync(PersonReserveBezeichnung entity,
        IBlueControlPrincipal principal,
        AktionsTyp aktionstyp = AktionsTyp.Geloescht,
        bool withTransaction = true) => Task.CompletedTask;
}
