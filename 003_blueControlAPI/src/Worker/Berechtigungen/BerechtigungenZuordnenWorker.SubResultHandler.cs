/*
 * Defines the handler contract that the permission-assignment worker uses to look up, expand and
 * store grant records of five kinds, plus two sub-handler variants. For the four linked kinds,
 * GetSubItemsAsync on one kind returns records of its counterpart: actor-to-baustein and
 * baustein-to-group lead to each other, and actor-to-group and group lock lead to each other.
 * Single locks have no sub items, but a record to reactivate can be looked up for them. A
 * sub-handler is obtained through CreateSubResultHandler, and FinalizeResultAsync hands back its
 * results. The all-or-nothing sub-handler finalizes its own work inside a savepoint and passes the
 * results to its parent, while the delegating sub-handler routes every call to its parent and
 * returns nothing itself.
 */
using AutoMapper;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Worker.Berechtigungen
{    
    public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
    {

        /// <summary>
        /// Contract shared by top-level handlers and sub-handlers: each grant kind has a lookup of
        /// the stored counterpart, an expansion into related records, and a store operation.
        /// </summary>
        private interface IResultHandler
        {
            Task<AktorZuBerechtigungsgruppenbausteinDTO> GetExistingAsync(AktorZuBerechtigungsgruppenbausteinDTO item);
            /// <summary>
            /// An actor-to-baustein grant expands into baustein-to-group records, and those expand
            /// back into actor-to-baustein grants.
            /// </summary>
            Task<IEnumerable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetSubItemsAsync(
                AktorZuBerechtigungsgruppenbausteinDTO item);
            Task StoreAsync(AktorZuBerechtigungsgruppenbausteinDTO item, bool informationalOnly = false);
            Task<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> GetExistingAsync(
                BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item);

            Task<IEnumerable<AktorZuBerechtigungsgruppenbausteinDTO>> GetSubItemsAsync(
                BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item);
            Task StoreAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item, bool informationalOnly = false);
            Task<AktorZuBerechtigungsgruppeDTO> GetExistingAsync(AktorZuBerechtigungsgruppeDTO item);

            /// <summary>
            /// An actor-to-group grant expands into group locks, and a group lock expands back into
            /// actor-to-group grants.
            /// </summary>
            Task<IEnumerable<GruppenschliessungDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppeDTO item);
            Task StoreAsync(AktorZuBerechtigungsgruppeDTO item, bool informationalOnly = false);
            Task<GruppenschliessungDTO> GetExistingAsync(
                GruppenschliessungDTO item);

            Task<IEnumerable<AktorZuBerechtigungsgruppeDTO>> GetSubItemsAsync(GruppenschliessungDTO item);
            Task StoreAsync(GruppenschliessungDTO item, bool informationalOnly = false);

            Task<EinzelschliessungDTO?> GetExistingAsync(
             EinzelschliessungDTO item);
            /// <summary>
            /// ausser lists (aktorId, berechtigungsobjektId) pairs that are handed on to the
            /// implementation; it defaults to null.
            /// </summary>
            Task<EinzelschliessungDTO?> GetZuReaktivierendeBerechtigungAsync(
             EinzelschliessungDTO berechtigungDto, IReadOnlyCollection<(long? aktorId, long? berechtigungsobjektId)>? ausser = null);

            Task StoreAsync(EinzelschliessungDTO item, bool informationalOnly = false);
            /// <summary>
            /// The implementations shown either create a delegating handler bound to themselves or
            /// return themselves, so nested sub-handlers end up forwarding to a single owner.
            /// </summary>
            ISubResultHandler CreateSubResultHandler();
            /// <summary>
            /// Produces the collected permission results; a delegating handler always returns an
            /// empty list here.
            /// </summary>
            Task<List<BerechtigungDTO>> FinalizeResultAsync();
        }

        /// <summary>
        /// A result handler created by another handler; callers use it as an IResultHandler.
        /// </summary>
        private interface ISubResultHandler : IResultHandler
        {
        }
        private abstract partial class ResultHandler : IResultHandler
        {
            /// <summary>
            /// Finds the group assignment of the given medium that the actor can have reactivated.
            /// Actor grants are joined on BerechtigungsgruppeId with the medium's group locks of
            /// the Zp1, Zp2, Zp3 or variable kinds. The result pairs the baustein id of the actor
            /// grant with the matching lock, or is null when no pair exists.
            /// </summary>
            protected virtual async Task<ZuReaktivierendeBerechtigung?> GetZuReaktivierendeBerechtigungAsync(long identmediumId, long aktorId, IReadOnlyCollection<(long? BerechtigungsgruppeId, long? BerechtigungsgruppenbausteinId)>? ausser = null)
            {
                // Only actor grants above KeineBerechtigung are candidates; an entry in ausser with
                // both ids excludes that group/baustein pair, with one id everything of that id.
                var query = BerechtigungenManager.AktorZuBerechtigungsgruppeDtoQueryBase         
                     .Where(p => p.AktorId == aktorId && p.Berechtigungsart > BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)     
                                .ChainSpecialLogic(ausser ?? [], (q, aus) => aus.Aggregate(q, (w, a) => a switch
                                {
                                    ({ } gruppeId, { } bausteinId) => w.Where(p => p.BerechtigungsgruppeId != gruppeId || p.BerechtigungsgruppenbausteinId != bausteinId),
                                    ({ } nurGruppeId, null) => w.Where(p => p.BerechtigungsgruppeId != nurGruppeId),
                                    (null, { } nurBausteinId) => w.Where(p => p.BerechtigungsgruppenbausteinId != nurBausteinId),
                                    _ => w
                                }))  
                                .Join(
                              BerechtigungenManager.GruppenschliessungDtoQueryBase
                            .Where(z => z.SchliessmediumId == identmediumId &&
                                        (
                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 ||
                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2 ||
                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3 ||
                                            z.Berechtigungsart == BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel
                                        )
                                        ),
                            p => p.BerechtigungsgruppeId,
                            z => z.BerechtigungsgruppeId,
                            (p, z) => new
                            {
                                AktorBerechtigung = p,
                                GruppenZuordnung = z
                            })
                            .OrderByDescending(t => t.AktorBerechtigung.BerechtigungChange > t.GruppenZuordnung.BerechtigungChange ? t.AktorBerechtigung.BerechtigungChange : t.GruppenZuordnung.BerechtigungChange)
                            .ThenByDescending(t => t.GruppenZuordnung.BerechtigungChange)
                            .ThenByDescending(t => t.AktorBerechtigung.BerechtigungChange
                             ).ThenByDescending(t => t.AktorBerechtigung.BerechtigungsgruppeId)
                            .Select(t => new ZuReaktivierendeBerechtigung(t.AktorBerechtigung.BerechtigungsgruppenbausteinId, t.GruppenZuordnung));


            // Rows are ranked first by the greater of the two BerechtigungChange values, then by
            // the lock's change, then by the grant's change, then by the higher group id. For
            // example, a pair with grant change 5 and lock change 8 and a pair with grant change 8
            // and lock change 3 both rank 8. The tie goes to the first pair because its lock
            // change 8 beats 3, so FirstOrDefaultAsync returns it.
            return await query.FirstOrDefaultAsync();
        }
        }

        /// <summary>
        /// Sub-handler that runs its base's all-or-nothing logic for its own items and, on success,
        /// adds its results to the partial parent handler that created it.
        /// </summary>
        private class AllOrNothingSubResultHandler(PartialResultHandler parent, IMapper mapper, IBerechtigungenManager berechtigungenManager,
            IKomponentenCache komponentenCache, IDbContextTransaction? currentTransaction, IBlueControlPrincipal? principal) :
            AllOrNothingResultHandler(mapper, berechtigungenManager, komponentenCache, currentTransaction, principal), ISubResultHandler
        {
            /// <summary>
            /// Used only to receive this handler's results after a successful finalize.
            /// </summary>
            private readonly PartialResultHandler parentResultHandler = parent;

            public override ISubResultHandler CreateSubResultHandler()
            {
                // Nested sub-handlers forward every call to this handler and return an empty list
                // from their own finalize, so all nested work is finalized once, here.
                return new DelegateSubResultHandler(this);
            }

            public override async Task<List<BerechtigungDTO>> FinalizeResultAsync()
            {
                // The savepoint is taken before the base finalize runs, so a rollback returns the
                // transaction to its state just before this finalize and keeps earlier work
                // intact. Without a transaction or savepoint support, this step is skipped.
                if (CurrentTransaction is { SupportsSavepoints: true })
                {
                    await CurrentTransaction.CreateSavepointAsync(nameof(AllOrNothingSubResultHandler));
                }
                try
                {
                    var result = await base.FinalizeResultAsync();
                    // The parent sees the results only after the base finalize has succeeded.
                    parentResultHandler.AddRangeToResult(result);
                    return result;
                }
                catch
                {
                    // Any failure, including one from AddRangeToResult, rolls back to the
                    // savepoint when one was taken; otherwise nothing is undone here. The
                    // exception is always rethrown, so the caller decides how to handle it.
                    if (CurrentTransaction is { SupportsSavepoints: true })
                    {
                        await CurrentTransaction.RollbackToSavepointAsync(nameof(AllOrNothingSubResultHandler));
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Sub-handler with no state of its own beyond the parent reference: every lookup,
        /// expansion and store passes the same arguments to the parent and returns the awaited
        /// result unchanged.
        /// </summary>
        private class DelegateSubResultHandler(IResultHandler parent) : ISubResultHandler
        {
            private readonly IResultHandler parentHandler = parent;
            public async Task<AktorZuBerechtigungsgruppenbausteinDTO?> GetExistingAsync(
            AktorZuBerechtigungsgruppenbausteinDTO item)
            {
                var result = await parentHandler.GetExistingAsync(item);
                return result;

            }
            public async Task<IEnumerable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetSubItemsAsync(
            AktorZuBerechtigungsgruppenbausteinDTO item)
            {
                var result = await parentHandler.GetSubItemsAsync(item);
                return result;
            }

            public async Task StoreAsync(AktorZuBerechtigungsgruppenbausteinDTO item, bool informationalOnly = false)
            {
                await parentHandler.StoreAsync(item, informationalOnly);
            }

            public async Task<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO?> GetExistingAsync(
            BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
            {
                var result = await parentHandler.GetExistingAsync(item);
                return result;

            }
            public async Task<IEnumerable<AktorZuBerechtigungsgruppenbausteinDTO>> GetSubItemsAsync(
            BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
            {
                var result = await parentHandler.GetSubItemsAsync(item);
                return result;
            }

            public async Task StoreAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
            {
                await parentHandler.StoreAsync(item, informationalOnly);
            }

            public async Task<AktorZuBerechtigungsgruppeDTO?> GetExistingAsync(AktorZuBerechtigungsgruppeDTO item)
            {
                var result = await parentHandler.GetExistingAsync(item);
                return result;

            }

            public async Task<IEnumerable<GruppenschliessungDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppeDTO item)
            {
                var result = await parentHandler.GetSubItemsAsync(item);
                return result;
            }

            public async Task StoreAsync(AktorZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
            {
                await parentHandler.StoreAsync(item, informationalOnly);
            }

            public async Task<GruppenschliessungDTO?> GetExistingAsync(
            GruppenschliessungDTO item)
            {
                var result = await parentHandler.GetExistingAsync(item);
                return result;

            }
            public async Task<IEnumerable<AktorZuBerechtigungsgruppeDTO>> GetSubItemsAsync(GruppenschliessungDTO item)
            {
                var result = await parentHandler.GetSubItemsAsync(item);
                return result;
            }

            public async Task StoreAsync(GruppenschliessungDTO item, bool informationalOnly = false)
            {
                await parentHandler.StoreAsync(item, informationalOnly);
            }

            /// <summary>
            /// The exclusion list is forwarded as given, including null.
            /// </summary>
            public async Task<EinzelschliessungDTO?> GetZuReaktivierendeBerechtigungAsync(EinzelschliessungDTO berechtigungDto, IReadOnlyCollection<(long? aktorId, long? berechtigungsobjektId)>? ausser = null)
            {
                var result = await parentHandler.GetZuReaktivierendeBerechtigungAsync(berechtigungDto, ausser);
                return result;
            }

            public async Task<EinzelschliessungDTO?> GetExistingAsync(
            EinzelschliessungDTO item)
            {
                var result = await parentHandler.GetExistingAsync(item);
                return result;

            }

            public async Task StoreAsync(EinzelschliessungDTO item, bool informationalOnly = false)
            {
                await parentHandler.StoreAsync(item, informationalOnly);
            }

            /// <summary>
            /// Returns a new empty list because the stored items went to the parent, whose own
            /// finalize reports them; a caller merging this result adds nothing.
            /// </summary>
            public Task<List<BerechtigungDTO>> FinalizeResultAsync()
            {
                return Task.FromResult(new List<BerechtigungDTO>());
            }

            /// <summary>
            /// Returning itself keeps nesting flat: a sub-handler of this one still forwards to the
            /// same parent.
            /// </summary>
            public ISubResultHandler CreateSubResultHandler()
            {
                return this;
            }
        }


    }
}
