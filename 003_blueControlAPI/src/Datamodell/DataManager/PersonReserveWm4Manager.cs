/*
 * Handles the fourth person reserve value set, with change logging and the pre-cache counter
 * turned on, and creates an entry for a new label text.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Datenmanager Personen-Reservefelder Wertemenge 4
/// </summary>
public class PersonReserveWm4Manager(IApiEnvironment apiEnvironment) :
    BaseWertemengenManager<PersonReserveWm4, WertemengeDTO>(apiEnvironment), IPersonReserveWm4Manager
{
    public override bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter => true;

    protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung,
        IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        var personReserveWm4 = new PersonReserveWm4 { Bezeichnung = bezeichnung };
        // The Id is read after AddAsync has been awaited, so the value returned reflects the state
        // of the entity once the add is complete.
        await AddAsync(personReserveWm4, principal, withTransaction);
        return personReserveWm4.Id;
    }
}
