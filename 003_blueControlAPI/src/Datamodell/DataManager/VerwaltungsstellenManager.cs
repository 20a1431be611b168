/*
 * Manages the Verwaltungsstelle value set through BaseWertemengenManager with WertemengeDTO,
 * turning on the change-log and pre-cache-counter flags.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    public class VerwaltungsstellenManager : BaseWertemengenManager<Verwaltungsstelle, WertemengeDTO>, IVerwaltungsstellenManager
    {
        public VerwaltungsstellenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;
       


        /// <summary>
        /// Creates a Verwaltungsstelle holding only the given label and stores it via AddAsync with
        /// the caller's principal and transaction choice. It then returns the Id read after the
        /// add.
        /// </summary>
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new Verwaltungsstelle() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }
}
