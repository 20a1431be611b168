/*
 * Manages the Schliessgruppe value list with change logging and the pre-cache counter switched on.
 * When a Bezeichnung has no id yet, it adds a new Schliessgruppe with that Bezeichnung and returns
 * the Id of the added entity.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;

public class SchliessgruppenManager : BaseWertemengenManager<Schliessgruppe, WertemengeDTO>, ISchliessgruppenManager
{
    public SchliessgruppenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }
    
    public override  bool WriteAenderungsprotokoll => true;

    public override bool UsePreCacheCounter => true;

    protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        var schliessgruppe = new Schliessgruppe { Bezeichnung = bezeichnung };
        await AddAsync(schliessgruppe, principal, withTransaction);
        return schliessgruppe.Id;
    }

    
}
