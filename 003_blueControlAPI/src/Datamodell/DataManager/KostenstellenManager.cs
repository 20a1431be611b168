/*
 * Handles Kostenstelle records through the shared value-set manager base. It turns on change-log
 * writing and the pre-cache counter, and defines how a missing Bezeichnung becomes a new record.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    public class KostenstellenManager : BaseWertemengenManager<Kostenstelle, WertemengeDTO>, IKostenstellenManager
    {
        public KostenstellenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;

        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // Anlage neue Kostenstelle und Rückgabe von Id
            var neuKostenstelle = new Kostenstelle()
            {
                Bezeichnung = bezeichnung
            };
            // AddAsync is awaited before the Id is read, so the returned value is whatever Id the
            // entity holds once the add has finished. It is passed the caller's principal and
            // transaction choice unchanged.
            await AddAsync(neuKostenstelle, principal, withTransaction);
            return neuKostenstelle.Id;
        }
    }
}
