/*
 * Five managers handle the value sets TuerReserveWm1 to TuerReserveWm5 and a sixth handles
 * TuerReserveBezeichnung, all built on BaseWertemengenManager with WertemengeDTO. Each one
 * switches on the base class's change-log and pre-cache-counter flags. The five value-set managers
 * create a new entry from a bare label by building the entity, passing it to AddAsync and
 * returning its Id. The label manager instead turns add and delete into no-ops and names
 * change-log entries by label, or by Id when there is no label.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    public class TuerReserveWm1Manager : BaseWertemengenManager<TuerReserveWm1, WertemengeDTO>, ITuerReserveWm1Manager
    {
        public TuerReserveWm1Manager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        /// <summary>
        /// This flag and UsePreCacheCounter are set to true identically in every manager of this
        /// file, so they all take the same base-class path.
        /// </summary>
        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        /// <summary>
        /// Builds a new entity with only Bezeichnung set and stores it through AddAsync, passing on
        /// principal and withTransaction. Id is read only after the await, so it is whatever value
        /// the add left on the entity.
        /// </summary>
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new TuerReserveWm1() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }

    public class TuerReserveWm2Manager : BaseWertemengenManager<TuerReserveWm2, WertemengeDTO>, ITuerReserveWm2Manager
    {
        public TuerReserveWm2Manager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        /// <summary>
        /// Same steps as in TuerReserveWm1Manager, but the new entry is a TuerReserveWm2.
        /// </summary>
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new TuerReserveWm2() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }

    public class TuerReserveWm3Manager : BaseWertemengenManager<TuerReserveWm3, WertemengeDTO>, ITuerReserveWm3Manager
    {
        public TuerReserveWm3Manager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new TuerReserveWm3() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }

    public class TuerReserveWm4Manager : BaseWertemengenManager<TuerReserveWm4, WertemengeDTO>, ITuerReserveWm4Manager
    {
        public TuerReserveWm4Manager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new TuerReserveWm4() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }

    public class TuerReserveWm5Manager : BaseWertemengenManager<TuerReserveWm5, WertemengeDTO>, ITuerReserveWm5Manager
    {
        public TuerReserveWm5Manager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        /// <summary>
        /// Same steps as the other value-set managers, here creating a TuerReserveWm5.
        /// </summary>
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var Wert = new TuerReserveWm5() { Bezeichnung = bezeichnung };

            await AddAsync(Wert, principal, withTransaction);

            return Wert.Id;

        }

    }

    public class TuerReserveBezeichnungenManager : BaseWertemengenManager<TuerReserveBezeichnung, WertemengeDTO>, ITuerReserveBezeichnungenManager
    {
        public TuerReserveBezeichnungenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;



        /// <summary>
        /// Log entries take the entity's label, falling back to the Id as text. For example,
        /// Bezeichnung null with Id 42 gives "42". aktionsTyp does not affect the result.
        /// </summary>
        protected override string SetProtokollIndexBezeichnung(TuerReserveBezeichnung entity, AktionsTyp aktionsTyp)
        {
            return entity.Bezeichnung ?? entity.Id.ToString();
        }

        /// <summary>
        /// Finishes at once without touching the entity or the store. A caller sees success, and
        /// any Id it reads afterwards is whatever the entity already held.
        /// </summary>
        public override Task AddAsync(TuerReserveBezeichnung entity, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            //---> Bezeichnungen sollen NICHT von außen geändert werden können <---//
            return Task.CompletedTask;
        }

        /// <summary>
        /// Likewise completes immediately for every aktionstyp and withTransaction value. Nothing
        /// is removed, and no exception signals that.
        /// </summary>
        public override Task DeleteAsync(TuerReserveBezeichnung entity, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true)
        {
            //---> Bezeichnungen sollen NICHT von außen geändert werden können <---//
            return Task.CompletedTask;
        }
    }
}
