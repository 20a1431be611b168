/*
 * Declares the data-access contract for Berechtigung and the link records that grant it:
 * AktorZuBerechtigungsgruppenbaustein, AktorZuBerechtigungsgruppe,
 * BerechtigungsgruppenbausteinZuBerechtigungsgruppe, Gruppenschliessung and Einzelschliessung.
 * Each link kind has a raw query, a Filtered query, a DTO query and a paged list method. Further
 * methods read, check, remove, sperren and entsperren permissions by Tuerkomponente, identmedium
 * or aktor, and update group status. Two settable flags hold state on the instance between calls.
 * GetMandantFilter returns per-Mandant predicates for the same five link types.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.Data.SqlClient;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Interface.DataManager
{
    /// <summary>
    /// Extends IBaseDataManager for Berechtigung and its DTO. Unlike the group managers below, it
    /// does not also implement IMandantFilteredDataManager; it declares its own GetMandantFilter.
    /// </summary>
    public interface IBerechtigungenManager : IBaseDataManager<Berechtigung, BerechtigungDTO>
    {
        /// <summary>
        /// Settable on the manager instance, so a value set by one caller stays in force for later
        /// calls on the same instance until it is set again.
        /// </summary>
        bool DisableEntityBeforeAddingChecks { get; set; }

        /// <summary>
        /// Like DisableEntityBeforeAddingChecks, this keeps its value across calls on the same
        /// instance.
        /// </summary>
        bool CollectGroupsForStatusUpdate { get; set; }

        /// <summary>
        /// Obsolete members still compile, but each use raises a compiler warning with the message
        /// shown.
        /// </summary>
        [Obsolete("Use detailed")]
        public IQueryable<Berechtigung> EntityQueryBase { get; }

        [Obsolete("Use detailed")]
        public IQueryable<BerechtigungDTO> EntityDtoQueryBase { get; }

        /// <summary>
        /// Each of the five link types below has three queries: unfiltered, Filtered, and projected
        /// to its DTO. These are the same five types for which GetMandantFilter returns predicates.
        /// </summary>
        public IQueryable<AktorZuBerechtigungsgruppenbaustein> AktorZuBerechtigungsgruppenbausteinQueryBase { get; }

        public IQueryable<AktorZuBerechtigungsgruppenbaustein> FilteredAktorZuBerechtigungsgruppenbausteinQueryBase { get; }

        public IQueryable<AktorZuBerechtigungsgruppenbausteinDTO> AktorZuBerechtigungsgruppenbausteinDtoQueryBase { get; }

        public IQueryable<AktorZuBerechtigungsgruppe> AktorZuBerechtigungsgruppeQueryBase { get; }

        public IQueryable<AktorZuBerechtigungsgruppe> FilteredAktorZuBerechtigungsgruppeQueryBase { get; }

        public IQueryable<AktorZuBerechtigungsgruppeDTO> AktorZuBerechtigungsgruppeDtoQueryBase { get; }

        public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> BerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase { get; }

        public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> FilteredBerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase { get; }

        public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> BerechtigungsgruppenbausteinZuBerechtigungsgruppeDtoQueryBase { get; }

        public IQueryable<Gruppenschliessung> GruppenschliessungQueryBase { get; }

        public IQueryable<Gruppenschliessung> FilteredGruppenschliessungQueryBase { get; }

        public IQueryable<GruppenschliessungDTO> GruppenschliessungDtoQueryBase { get; }

        public IQueryable<Einzelschliessung> EinzelschliessungQueryBase { get; }

        public IQueryable<Einzelschliessung> FilteredEinzelschliessungQueryBase { get; }

        public IQueryable<EinzelschliessungDTO> EinzelschliessungDtoQueryBase { get; }

        /// <summary>
        /// The nullable return type lets a lookup with no matching id come back as null.
        /// </summary>
        public Task<Einzelschliessung?> GetEinzelschliessungByIdAsync(long id);

        public Task<List<Einzelschliessung>> GetEinzelschliessungenByIdsAsync(IEnumerable<long> ids);



        /// <summary>
        /// All six paged list methods take the same BerechtigungDTO.ListQueryParameters, so one
        /// parameter object drives the listing of every link kind.
        /// </summary>
        public Task<PagedResult<BerechtigungDTO>> GetItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        public Task<PagedResult<AktorZuBerechtigungsgruppenbausteinDTO>> GetAktorZuBerechtigungsgruppenbausteinItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        public Task<PagedResult<AktorZuBerechtigungsgruppeDTO>> GetAktorZuBerechtigungsgruppeItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        public Task<PagedResult<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetBerechtigungsgruppenbausteinZuBerechtigungsgruppeItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        public Task<PagedResult<GruppenschliessungDTO>> GetGruppenschliessungItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        public Task<PagedResult<EinzelschliessungDTO>> GetEinzelschliessungItemsAsync(BerechtigungDTO.ListQueryParameters queryParameters);

        /// <summary>
        /// Returns two things: the Einzelschliessung DTOs reported as not applicable for the
        /// medium, and the resulting BerechtigungsSperrStatus. The general flag and tuerIds are
        /// separate inputs.
        /// </summary>
        public Task<(List<EinzelschliessungDTO> notApplicableForSchliessmedium, BerechtigungsSperrStatus state)> SchliessmediumBerechtigungenSperrenAsync(long schliessmediumId, bool general, List<long> tuerIds, IBlueControlPrincipal principal);

        /// <summary>
        /// Counterpart of the Sperren call that returns the same tuple shape. It is keyed by a
        /// loaded Schliessmedium rather than by an id.
        /// </summary>
        public Task<(List<EinzelschliessungDTO> notApplicableForSchliessmedium, BerechtigungsSperrStatus state)> SchliessmediumBerechtigungenEntsperrenAsync(Schliessmedium identmedium, bool neueWhSchliessmediumId, bool withRights, IBlueControlPrincipal principal);

        public Task FinishPendingIdentmediumPermissionsAsync(long identmediumId, IBlueControlPrincipal principal);

        /// <summary>
        /// Both GetListBy methods return the same three DTO lists. One starts from AktorDTO objects
        /// and the other from a set of ids; getAll defaults to true in each.
        /// </summary>
        public Task<(List<AktorZuBerechtigungsgruppenbausteinDTO> aktorZuBerechtigungsgruppenbausteine, List<AktorZuBerechtigungsgruppeDTO> aktorZuBerechtigungsgruppen, List<EinzelschliessungDTO> einzelschliessungen)> GetListByAktorDtosAsync(List<AktorDTO> aktoren, bool getAll = true);

        public Task<(List<AktorZuBerechtigungsgruppenbausteinDTO> aktorZuBerechtigungsgruppenbausteine, List<AktorZuBerechtigungsgruppeDTO> aktorZuBerechtigungsgruppen, List<EinzelschliessungDTO> einzelschliessungen)> GetListByAktorIdsAsync(IReadOnlySet<long> aktorenIds, bool getAll = true);

        /// <summary>
        /// aktorNumber defaults to 1 when omitted.
        /// </summary>
        public Task<List<Einzelschliessung>> GetTuerkomponenteBerechtigungenAsync(Tuerkomponente tuerkomponente, int aktorNumber = 1);

        public Task<bool> HasTuerkomponenteBerechtigungenAsync(long tuerkomponentenId);

        /// <summary>
        /// Returns IQueryable, so callers can compose further operators onto the result. The
        /// overload below narrows the query by a collection of door component ids and a
        /// changedSince timestamp.
        /// </summary>
        public IQueryable<Einzelschliessung> GetTuerkomponentenEinzelschliessungen(long tuerkomponentenId);

        public IQueryable<Einzelschliessung> GetTuerkomponentenEinzelschliessungen(IReadOnlyCollection<long> tuerkomponentenIds, DateTime changedSince);

        /// <summary>
        /// Three synchronous overloads, one for each directly assignable link kind; each returns a
        /// bool for the given record.
        /// </summary>
        public bool BerechtigungVorhanden(AktorZuBerechtigungsgruppenbaustein checkBerechtigung);

        public bool BerechtigungVorhanden(AktorZuBerechtigungsgruppe checkBerechtigung);

        public bool BerechtigungVorhanden(Einzelschliessung checkBerechtigung);

        /// <summary>
        /// Takes whole Tuerkomponente objects rather than ids and returns no value.
        /// </summary>
        public Task GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(List<Tuerkomponente> listTuerkomponenten);

        /// <summary>
        /// nurOffene has no default, so every caller must state it.
        /// </summary>
        public IQueryable<Einzelschliessung> GetVnIdentmediumBerechtigungen(long identmediumId, bool nurOffene);

        public IQueryable<Einzelschliessung> GetVnIdentmediumAnOfflineTuerkomponenteEinzelschliessungBerechtigungen(long identmediumId);

        public Task<bool> HasIdentmediumBerechtigungenAsync(long identmediumId);

        public Task<bool> HasIdentmediumBerechtigungenForTuerkomponenteMitFreierSchrankwahlAsync(long identmediumId);

        /// <summary>
        /// Two overloads. One selects by an aktorNummerStart and aktorNummerEnd pair; the other
        /// takes optional aktor ids, with null as the default.
        /// </summary>
        public IQueryable<Einzelschliessung> GetIdentmediumEinzelschliessungen(long identmediumId, long aktorNummerStart, long aktorNummerEnd);

        public IQueryable<Einzelschliessung> GetIdentmediumEinzelschliessungen(long identmediumId, IEnumerable<long>? aktorIds = null);

        public Task<(List<Gruppenschliessung> gruppenschliessungen, List<Einzelschliessung> einzelschliessungen)> GetIdentmediumBerechtigungenUndZuordnungenAsync(long identmediumId);

        /// <summary>
        /// Synchronous, unlike most lookups here. It returns the same BerechtigungsSperrStatus type
        /// that the Sperren and Entsperren calls report.
        /// </summary>
        public BerechtigungsSperrStatus ErmittleSchliessmediumSperrStatus(long schliessmediumId);

        /// <summary>
        /// ausserVnBerechtigungen defaults to false.
        /// </summary>
        public Task<List<Einzelschliessung>> GetOpenBerechtigungenAsync(long tuerkomponenteId, bool ausserVnBerechtigungen = false);

        public Task<bool> TuerkomponenteHasBerechtigungAsync(long tuerkomponenteId);

        /// <summary>
        /// The result maps each long key to a bool.
        /// </summary>
        public Task<Dictionary<long, bool>> TuerkomponenteAktorenHaveBerechtigungAsync(long tuerkomponenteId);

        /// <summary>
        /// Two overloads: one takes a single door component id, the other a collection of aktor
        /// ids.
        /// </summary>
        public Task BerechtigungenEntfernenAsync(long tuerkomponenteId);

        public Task BerechtigungenEntfernenAsync(ICollection<long> aktorIds);

        /// <summary>
        /// Entity counterpart of the DTO-returning GetListBy methods; it returns the same three
        /// kinds of record as entities.
        /// </summary>
        public Task<(List<AktorZuBerechtigungsgruppenbaustein> gruppenbausteinBerechtigungen, List<AktorZuBerechtigungsgruppe> gruppenBerechtigungen, List<Einzelschliessung> einzelschliessungBerechtigungen)> GetAktorenBerechtigungenAsync(ICollection<long> aktorIds);

        /// <summary>
        /// Maps each aktor id key to a set of referenced ids, so duplicate references per aktor
        /// collapse into one entry.
        /// </summary>
        public Dictionary<long, HashSet<long>> GetSpezifischeZeitprofilReferenzenByAktor(IEnumerable<long> aktorIds);

        /// <summary>
        /// The HashSet input holds each id at most once; the result dictionary is keyed by those
        /// same long ids.
        /// </summary>
        public Task<Dictionary<long, BerechtigungsStatus>> GetStatusByIdsAsync(HashSet<long> ids);

        /// <summary>
        /// The group, aktor and identmedium id sets are passed separately. withTransaction defaults
        /// to true, as it does in UpdateOutstandingGroupStatusAsync.
        /// </summary>
        public Task UpdateStatusGruppenZuordnungAsync(
            HashSet<long> gruppenIds,
            HashSet<long> aktorIds,
            HashSet<long> identmediumIds,
            IBlueControlPrincipal principal,
            bool withTransaction = true);

        public Task UpdateOutstandingGroupStatusAsync(IBlueControlPrincipal principal, bool withTransaction = true);

        /// <summary>
        /// The query is returned inside a Task, so asynchronous work can run before the query is
        /// handed back. aktorId may be null, upToCutOff defaults to null and localOnly defaults to
        /// false.
        /// </summary>
        public Task<IQueryable<Einzelschliessung>> FilterEinzelschliessungenForDownBerechtigungKomplettAsync(long? aktorId, DateTime? upToCutOff = null, bool localOnly = false);

        /// <summary>
        /// The parameterless form returns a nullable tuple, so callers must handle null; the
        /// overload that takes a Mandant returns a non-null tuple of the same shape. The
        /// WeakReference does not keep the Mandant alive. Each pair holds an Expression, which an
        /// IQueryable provider can translate, and a Lazy delegate that is only created when its
        /// Value is first read.
        /// </summary>
        public (WeakReference<Mandant>,
            (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>>, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>),
            (Expression<Func<AktorZuBerechtigungsgruppe, bool>>, Lazy<Func<AktorZuBerechtigungsgruppe, bool>>),
            (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>),
            (Expression<Func<Gruppenschliessung, bool>>, Lazy<Func<Gruppenschliessung, bool>>),
            (Expression<Func<Einzelschliessung, bool>>, Lazy<Func<Einzelschliessung, bool>>))? GetMandantFilter();

        public (WeakReference<Mandant>,
            (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>>, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>),
            (Expression<Func<AktorZuBerechtigungsgruppe, bool>>, Lazy<Func<AktorZuBerechtigungsgruppe, bool>>),
            (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>),
            (Expression<Func<Gruppenschliessung, bool>>, Lazy<Func<Gruppenschliessung, bool>>),
            (Expression<Func<Einzelschliessung, bool>>, Lazy<Func<Einzelschliessung, bool>>)) GetMandantFilter(Mandant mandant);

        public Task<bool> ExistsZeitlicheEinzelschliessungAnOfflineTkAsync();
    }
}
