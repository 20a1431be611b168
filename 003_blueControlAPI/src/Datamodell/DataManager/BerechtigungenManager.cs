using System.Linq.Expressions;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Berechtigungen;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc cref="IBerechtigungenManager" />
public partial class BerechtigungenManager(IApiEnvironment apiEnvironment) : BaseDataManager<Berechtigung, BerechtigungDTO>(apiEnvironment), IBerechtigungenManager
{
	/// <summary>
	/// Resolved from the environment rather than read from the system clock, so time-dependent
	/// logic can be driven by a substituted provider.
	/// </summary>
	private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
	private readonly IBerechtigungenProtokollWriter _berechtigungenProtokollWriter = apiEnvironment.ResolveService<IBerechtigungenProtokollWriter>();
	/// <summary>
	/// Read once when the manager is built, so a later change to this system setting is only seen
	/// by managers created afterwards.
	/// </summary>
	private readonly bool _unbegrenzteEinzelUndGruppenschliessungen = apiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungen().UnbegrenzteEinzelUndGruppenschliessungen;
	/// <summary>
	/// Group ids gathered while CollectGroupsForStatusUpdate is true; a set, so a group touched
	/// several times is held only once.
	/// </summary>
	private readonly HashSet<long> OutstandingGroupsWithStatusUpdate = [];
	/// <summary>
	/// Cached per tenant: the weak reference lets the cached tenant be collected, and each entity
	/// has its predicate as an expression for EF queries plus a lazily compiled delegate for
	/// in-memory checks. The tuple order (tenant, building-block links, group links, block-to-group
	/// links, group lock assignments, single lock assignments) is fixed; every deconstruction below
	/// picks its slot by position, so reordering the tuple silently applies the wrong predicate.
	/// </summary>
	private (WeakReference<Mandant>,
		(Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>>, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>),
		(Expression<Func<AktorZuBerechtigungsgruppe, bool>>, Lazy<Func<AktorZuBerechtigungsgruppe, bool>>),
		(Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>),
		(Expression<Func<Gruppenschliessung, bool>>, Lazy<Func<Gruppenschliessung, bool>>),
		(Expression<Func<Einzelschliessung, bool>>, Lazy<Func<Einzelschliessung, bool>>))? _mandantFilterCache;



	/// <summary>
	/// When true, the checks run before an entity is added are skipped; it stays set until a caller
	/// resets it.
	/// </summary>
	public bool DisableEntityBeforeAddingChecks { get; set; }

	/// <summary>
	/// Collects all groups which might have had their status updated while set to true.
	/// </summary>
	public bool CollectGroupsForStatusUpdate { get; set; }


	/// <summary>DBSET: Berechtigungen</summary>
	[Obsolete("Geteilt")]
	public override DbSet<Berechtigung> EntityDbSet => base.EntityDbSet;

	/// <summary>Berechtigungen: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	[Obsolete("Geteilt")]
	public override IQueryable<Berechtigung> EntityQueryBase => base.EntityQueryBase;

	/// <summary>Berechtigungen: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	[Obsolete("Geteilt")]
	public override IQueryable<BerechtigungDTO> EntityDtoQueryBase => base.EntityDtoQueryBase;

	#region ENTITY AktorZuBerechtigungsgruppenbaustein

	/// <summary>ENTITY: AktorZuBerechtigungsgruppenbaustein</summary>
	private DbSet<AktorZuBerechtigungsgruppenbaustein> AktorZuBerechtigungsgruppenbausteinDbSet => DbContext.AktorZuBerechtigungsgruppenbausteinen;

	/// <summary>AktorZuBerechtigungsgruppenbaustein: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	public IQueryable<AktorZuBerechtigungsgruppenbaustein> AktorZuBerechtigungsgruppenbausteinQueryBase => AktorZuBerechtigungsgruppenbausteinDbSet;

	/// <summary>
	/// AktorZuBerechtigungsgruppenbaustein: Ausgangsbasis der aktuellen Entität mit den vorhandenen Mandantenbeschränkungen
	/// </summary>
	public IQueryable<AktorZuBerechtigungsgruppenbaustein> FilteredAktorZuBerechtigungsgruppenbausteinQueryBase
	{
		// Unlike the plain query base, this applies the current tenant's restriction; use it
		// wherever results must stay within the tenant.
		get
		{
			// A null filter means no tenant restriction applies, so the unfiltered set is
			// returned; callers cannot tell the two cases apart from the result.
			var filter = GetMandantFilter();
			if (filter is null)
				return AktorZuBerechtigungsgruppenbausteinDbSet;

			// Takes only the expression of the second slot; the compiled delegate is not used
			// here, so EF can translate the predicate to SQL.
			var (_, (pred, _), _, _, _, _) = filter.Value;

			return AktorZuBerechtigungsgruppenbausteinDbSet.Where(pred);
		}
	}

	/// <summary>AktorZuBerechtigungsgruppenbaustein: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	public IQueryable<AktorZuBerechtigungsgruppenbausteinDTO> AktorZuBerechtigungsgruppenbausteinDtoQueryBase => AktorZuBerechtigungsgruppenbausteinQueryBase.SafeProjectTo<AktorZuBerechtigungsgruppenbaustein, AktorZuBerechtigungsgruppenbausteinDTO>(Mapper);
	#endregion

	#region ENTITY AktorZuBerechtigungsgruppe

	/// <summary>ENTITY: AktorZuBerechtigungsgruppe</summary>
	private DbSet<AktorZuBerechtigungsgruppe> AktorZuBerechtigungsgruppeDbSet => DbContext.AktorZuBerechtigungsgruppen;

	/// <summary>AktorZuBerechtigungsgruppe: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	public IQueryable<AktorZuBerechtigungsgruppe> AktorZuBerechtigungsgruppeQueryBase => AktorZuBerechtigungsgruppeDbSet;

	/// <summary>
	/// AktorZuBerechtigungsgruppe: Ausgangsbasis der aktuellen Entität mit den vorhandenen Mandantenbeschränkungen
	/// </summary>
	public IQueryable<AktorZuBerechtigungsgruppe> FilteredAktorZuBerechtigungsgruppeQueryBase
	{
		get
		{
			var filter = GetMandantFilter();
			if (filter is null)
				return AktorZuBerechtigungsgruppeDbSet;

			// Third slot of the cached filter tuple: the actor-to-group predicate.
			var (_, _, (pred, _), _, _, _) = filter.Value;

			return AktorZuBerechtigungsgruppeDbSet.Where(pred);
		}
	}

	/// <summary>AktorZuBerechtigungsgruppe: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	public IQueryable<AktorZuBerechtigungsgruppeDTO> AktorZuBerechtigungsgruppeDtoQueryBase => AktorZuBerechtigungsgruppeQueryBase.SafeProjectTo<AktorZuBerechtigungsgruppe, AktorZuBerechtigungsgruppeDTO>(Mapper);
	#endregion

	#region ENTITY BerechtigungsgruppenbausteinZuBerechtigungsgruppe

	/// <summary>ENTITY: BerechtigungsgruppenbausteinZuBerechtigungsgruppe</summary>
	private DbSet<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet => DbContext.BerechtigungsgruppenbausteinZuBerechtigungsgruppen;

	/// <summary>BerechtigungsgruppenbausteinZuBerechtigungsgruppe: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> BerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase => BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet;

	/// <summary>
	/// BerechtigungsgruppenbausteinZuBerechtigungsgruppe: Ausgangsbasis der aktuellen Entität mit den vorhandenen Mandantenbeschränkungen
	/// </summary>
	public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppe> FilteredBerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase
	{
		get
		{
			var filter = GetMandantFilter();
			if (filter is null)
				return BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet;

			// Fourth slot of the cached filter tuple: the building-block-to-group predicate.
			var (_, _, _, (pred, _), _, _) = filter.Value;

			return BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet.Where(pred);
		}
	}

	/// <summary>BerechtigungsgruppenbausteinZuBerechtigungsgruppe: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	public IQueryable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> BerechtigungsgruppenbausteinZuBerechtigungsgruppeDtoQueryBase => BerechtigungsgruppenbausteinZuBerechtigungsgruppeQueryBase.SafeProjectTo<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>(Mapper);
	#endregion

	#region ENTITY Gruppenschliessung

	/// <summary>ENTITY: Gruppenschliessung</summary>
	private DbSet<Gruppenschliessung> GruppenschliessungDbSet => DbContext.Gruppenschliessungen;

	/// <summary>Gruppenschliessung: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	public IQueryable<Gruppenschliessung> GruppenschliessungQueryBase => GruppenschliessungDbSet;

	/// <summary>
	/// Gruppenschliessung: Ausgangsbasis der aktuellen Entität mit den vorhandenen Mandantenbeschränkungen
	/// </summary>
	public IQueryable<Gruppenschliessung> FilteredGruppenschliessungQueryBase
	{
		get
		{
			var filter = GetMandantFilter();
			if (filter is null)
				return GruppenschliessungDbSet;

			// Fifth slot of the cached filter tuple: the group lock assignment predicate.
			var (_, _, _, _, (pred, _), _) = filter.Value;

			return GruppenschliessungDbSet.Where(pred);
		}
	}

	/// <summary>Gruppenschliessung: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	public IQueryable<GruppenschliessungDTO> GruppenschliessungDtoQueryBase => GruppenschliessungQueryBase.SafeProjectTo<Gruppenschliessung, GruppenschliessungDTO>(Mapper);
	#endregion

	#region ENTITY Einzelschliessung

	/// <summary>ENTITY: Einzelschliessung</summary>
	private DbSet<Einzelschliessung> EinzelschliessungDbSet => DbContext.Einzelschliessungen;

	/// <summary>Einzelschliessung: reiner unveränderter Query ohne Einschränkungen oder Navigation Properties</summary>
	public IQueryable<Einzelschliessung> EinzelschliessungQueryBase => EinzelschliessungDbSet;

	/// <summary>
	/// Einzelschliessung: Ausgangsbasis der aktuellen Entität mit den vorhandenen Mandantenbeschränkungen
	/// </summary>
	public IQueryable<Einzelschliessung> FilteredEinzelschliessungQueryBase
	{
		get
		{
			var filter = GetMandantFilter();
			if (filter is null)
				return EinzelschliessungDbSet;

			// Sixth and last slot of the cached filter tuple: the single lock assignment
			// predicate.
			var (_, _, _, _, _, (pred, _)) = filter.Value;

			return EinzelschliessungDbSet.Where(pred);
		}
	}

	/// <summary>Einzelschliessung: IQueryable-Ausgangsbasis der aktuellen Entität im DTO-Modus</summary>
	public IQueryable<EinzelschliessungDTO> EinzelschliessungDtoQueryBase => EinzelschliessungQueryBase.SafeProjectTo<Einzelschliessung, EinzelschliessungDTO>(Mapper);
	#endregion
}
