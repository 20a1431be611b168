using System;
using System.Threading.Tasks;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Value-list manager for door groups; changes are written to the change log and the pre-cache
    /// counter is used, as the two overrides declare.
    /// </summary>
    public class TuergruppenManager : BaseWertemengenManager<Tuergruppe, WertemengeDTO>, ITuergruppenManager
    {
        public TuergruppenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        /// <inheritdoc />
        public override bool WriteAenderungsprotokoll => true;

        /// <inheritdoc />
        public override bool UsePreCacheCounter => true;

        /// <summary>
        /// Creates and persists new wertemenge with provided name and returns its id.
        /// </summary>
        /// <param name="bezeichnung"></param>
        /// <param name="principal"></param>
        /// <param name="withTransaction">Set to false to reuse existing transaction</param>
        /// <returns></returns>
        protected override async Task<long?> AddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            // The id is read from the entity after AddAsync, so AddAsync is relied on to fill
            // Tuergruppe.Id when it persists the row.
            Tuergruppe tuergruppe = new Tuergruppe { Bezeichnung = bezeichnung };
            // Passing withTransaction false lets this insert join a transaction the caller already
            // holds.
            await AddAsync(tuergruppe, principal, withTransaction);
            return tuergruppe.Id;
        }
    }
}
