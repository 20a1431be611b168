/*
 * Provides the data manager for Tuerkomponente entities and their DTOs, resolving the services it
 * works with from the API environment when constructed. Its two query properties start from the
 * base entity query and, when the matching mandant filter method returns a value, narrow it with
 * the expression held in that value's first item. Without a filter, the base query is returned
 * unchanged. Writing the change log is switched on by default.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager, ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, TuerkomponenteDTO.FeldId>
{
    public const int DefaultFreigabezeit = 5;
    public const int DefaultTapFreigabezeit = 0;
    public const int MinTapFreigabezeit = 1;
    private readonly TimeProvider _timeProvider;
    private readonly ITuerkomponentenAktionManager _aktionenManager;
    private readonly List<AktorDTO> _beforeUpdateAktorenListe;
    private readonly ICommTuerkomponentenWorker _commTuerkomponentenWorker;
    private readonly MainMessageBroker _messageBroker;
    private readonly ITuerkomponentenSchliessungenHistorieManager _tuerkomponentenSchliessungenHistorieManager;
    private readonly IBatterietypenManager _batterietypenManager;
    private bool _writeAenderungsprotokoll;
    /// <summary>
    /// The nullable tuple pairs a weak reference to a Tuer predicate with a Tuerkomponente
    /// expression and a lazily built delegate of the same predicate, so the compiled form is only
    /// created when first needed.
    /// </summary>
    private (WeakReference<Expression<Func<Tuer, bool>>>, (Expression<Func<Tuerkomponente, bool>>, Lazy<Func<Tuerkomponente, bool>>))? _mandantFilterCache;
    private (WeakReference<Expression<Func<Tuer, bool>>>, (Expression<Func<Tuerkomponente, bool>>, Lazy<Func<Tuerkomponente, bool>>))? _mandantFilterCacheForModification;

    public TuerkomponentenManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {
        _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        _aktionenManager = apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
        // Created empty once per manager instance and kept for the instance's lifetime.
        _beforeUpdateAktorenListe = new List<AktorDTO>();
        _commTuerkomponentenWorker = apiEnvironment.ResolveService<ICommTuerkomponentenWorker>();
        _messageBroker = apiEnvironment.ResolveService<MainMessageBroker>();
        _tuerkomponentenSchliessungenHistorieManager = apiEnvironment.ResolveService<ITuerkomponentenSchliessungenHistorieManager>();
        _batterietypenManager = apiEnvironment.ResolveService<IBatterietypenManager>();
        // The change log starts enabled; because the backing field is mutable,
        // WriteAenderungsprotokoll can report a different value later in the same instance.
        _writeAenderungsprotokoll = true;
    }

    public override bool WriteAenderungsprotokoll => _writeAenderungsprotokoll;

    public override bool UsePreCacheCounter => true;
    /// <summary>
    /// Defaults to false, so callers must opt in to skip this step.
    /// </summary>
    public bool SkipCreateTransactionsForModificationsInAfterUpdate { get; set; } = false;

    public override IQueryable<Tuerkomponente> EntityQueryBase
    {
        get
        {
            var mandantFilter = GetMandantFilter();
            // A null filter means no restriction applies, and the base query is returned as is.
            if (mandantFilter == null) return base.EntityQueryBase;
            return base.EntityQueryBase.Where(mandantFilter.Value.Item1);
        }
    }

    public IQueryable<Tuerkomponente> EntityQueryBaseForModification
    {
        get
        {
            var mandantFilter = GetMandantFilterForModification();
            // Uses the modification-specific filter, which can restrict writes differently from
            // the read query above.
            if (mandantFilter == null) return base.EntityQueryBase;
            return base.EntityQueryBase.Where(mandantFilter.Value.Item1);
        }
    }
}
