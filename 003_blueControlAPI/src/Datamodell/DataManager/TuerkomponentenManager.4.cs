using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.WhComm.Info;

using LinqKit;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
{
    public Tuerkomponente GetByIdWithAktorlist(long id)
    {
        Tuerkomponente tuerkomponente = GetById(id);

        if (tuerkomponente == null)
        {
            return tuerkomponente;
        }

        // The DTO projection is attached to the entity that was just loaded, ordered by
        // Aktornummer. A missing id returns null before any aktor query is made.
        tuerkomponente.AktorenList = [.. Mapper.ProjectTo<AktorDTO>(DbContext.Aktoren.Where(e => e.TuerkomponenteId == tuerkomponente.Id).OrderBy(e => e.Aktornummer))];
        return tuerkomponente;
    }

    public TuerkomponenteDTO? GetByAktorId(long aktorId) => Mapper.ProjectTo<TuerkomponenteDTO>(DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente)).FirstOrDefault();

    public Tuerkomponente? GetKomponenteByAktorId(long aktorId) => DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente).FirstOrDefault();
    public async Task<Tuerkomponente?> GetKomponenteByAktorIdAsync(long aktorId) => await DbContext.Aktoren.Where(a => a.Id == aktorId).Select(a => a.Tuerkomponente).FirstOrDefaultAsync();

    public List<Tuerkomponente> GetByAktorenList(IEnumerable<long> aktorenList) => [.. GetByAktorenListQuery(aktorenList)];

    /// <summary>
    /// Returns every component that has at least one of the given aktor ids. A component is
    /// returned only once, even if several of its aktors are in the list. An empty list gives no
    /// results.
    /// </summary>
    public IQueryable<Tuerkomponente> GetByAktorenListQuery(IEnumerable<long> aktorenList) => EntityQueryBase.Where(
                    tk => DbContext.Aktoren.Any(a => aktorenList.Contains(a.Id) && a.TuerkomponenteId == tk.Id));

    public async Task<Tuerkomponente?> GetByKomponentenIdAsync(uint komponentenId) => await EntityQueryBase.FirstOrDefaultAsync(tk => tk.KomponentenId == komponentenId);

    public async Task<Tuerkomponente?> GetByLanbeNexAsync(long lanbeNex) => await EntityQueryBase.FirstOrDefaultAsync(tk => tk.LanbeNex == lanbeNex);

    public IQueryable<Tuerkomponente> GetTuerkomponentenForZkzQueryable(long zkzId)
        => EntityQueryBase.Where(tk => tk.ZkzId == zkzId);

    public IQueryable<Tuerkomponente> GetTuerkomponentenForZkzQueryable(ICollection<long> zkzIds)
    {
        // A single id is passed to the equality overload. Any other count, including zero, goes
        // through IsOneOfIfSet.
        if (zkzIds.Count == 1)
        {
            IQueryable<Tuerkomponente> res = GetTuerkomponentenForZkzQueryable(zkzIds.First());
            return res;
        }
        return EntityQueryBase.IsOneOfIfSet(tk => tk.ZkzId, zkzIds);
    }

    public async Task<PagedResult<TuerkomponenteDTO>> GetItemsAsync(TuerkomponenteDTO.ListQueryParameters queryParameters)
    {
        // Fills in any paging or sorting the caller left empty, so the default is ascending by Id,
        // before the filters are applied.
        queryParameters.DefaultInitialisieren(nameof(Tuerkomponente.Id), ListQueryParameters.SortOrder.Ascending);
        IQueryable<Tuerkomponente> entityQuery = EntityQueryBase;

        if (queryParameters.Mandant is not null)
        {
            long mandantId = (long)queryParameters.Mandant;
            entityQuery = entityQuery.Where(e => e.MandantId == mandantId);
        }

        // WithTuer is three-valued. True keeps components with a door, false keeps those without,
        // and null does not filter. WithLanbeNex below works the same way.
        if (queryParameters.WithTuer == true)
        {
            entityQuery = entityQuery.Where(tk => tk.Tuer != null);
        }
        else if (queryParameters.WithTuer == false)
        {
            entityQuery = entityQuery.Where(tk => tk.Tuer == null);
        }

        if (queryParameters.WithLanbeNex == true)
        {
            entityQuery = entityQuery.Where(tk => tk.LanbeNex != null);
        }
        else if (queryParameters.WithLanbeNex == false)
        {
            entityQuery = entityQuery.Where(tk => tk.LanbeNex == null);
        }

        PagedResult<TuerkomponenteDTO> res = await GetPagedResultAsync(entityQuery, queryParameters);

        return res;
    }

    /// <summary>
    /// Builds one page of the feedback matrix for a client: only components with DefaultView set,
    /// sorted by Kanalnummer. A null mandant matches only components whose MandantId is null,
    /// because the filter compares with == and does not skip it.
    /// </summary>
    public async Task<PagedResult<TuerkomponenteMatrixDTO>> GetMatrixItemsAsync(long? mandant, int page, int pageSize, bool skipTotal)
    {
        IDbContextTransaction? transaction = null;
        bool committed = false;

        try
        {
            transaction = await DbContext.Database.BeginTransactionAsync();
            // Turns the read-only aktor lookup off for the length of the transaction; the finally
            // block always sets it back to true, whether the method returns or throws.
            DbContext.AktorenReadOnlyLookup = false;


            ListQueryParameters queryParameters = new()
            {
                Mandant = mandant,
                SortBy = nameof(Tuerkomponente.Kanalnummer),
                SortOrder = ListQueryParameters.SortOrder.Ascending,
                Page = page,
                PageSize = pageSize,
                SkipTotal = skipTotal
            };

            IQueryable<Tuerkomponente> entityQuery = EntityQueryBase.Where(e => e.MandantId == mandant && e.DefaultView == true);

            PagedResult<Tuerkomponente> entityResult = await GetPagedResultAsync(entityQuery, queryParameters);


            // Every matrix check starts from this set of aktors whose names begin with "g_Tk_CMD".
            // It is untracked, so nothing read through it can be saved by accident.
            IQueryable<Aktor> aktorQuery = DbContext.Aktoren.Where(a => EF.Functions.Like(a.Aktorname, "g_Tk_CMD%")).AsNoTracking();

            // Maps each KomponentenId on the page to a deferred query, so the same component
            // filter is reused further down. Components with no KomponentenId get no entry and are
            // never looked up below.
            Dictionary<uint?, IQueryable<Aktor>> aktorenNachKomponentenId = new(entityResult.Items.Count);

            foreach (Tuerkomponente tuerkomponente in entityResult.Items)
            {
                if (tuerkomponente.KomponentenId is not null)
                {
                    aktorenNachKomponentenId[tuerkomponente.KomponentenId] = aktorQuery.Where(a => a.DatenpunktKomponenteId == tuerkomponente.KomponentenId);
                }
            }

            // Holds pairs of (key, lowercased aktor name) for every command aktor on the page. The
            // keys are built with the same format as the checks below, so a lookup can only match
            // when both parts are equal.
            HashSet<KeyValuePair<string, string>> guidRueckmeldeAktorenUmgesetzt = [];

            foreach ((uint? komponentenId, IQueryable<Aktor> query) in aktorenNachKomponentenId)
            {
                // Each pass of this loop sends its own query to the database, one query per
                // component.
                foreach (Aktor aktor in query)
                {
                    long? datenpunktId = aktor.DatenpunktId;
                    string? guid;

                    if (aktor.Tuerkomponente.Tuer != null)
                    {
                        // Key format with a door, e.g. door lNr 7, component 12, data point 34
                        // gives "TK_CMD___7_12_34". Without a door the lNr part is left out,
                        // giving "TK_CMD___12_34". A null data point becomes an empty last part.
                        guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{komponentenId}_{datenpunktId}";
                    }
                    else
                    {
                        guid = $"TK_CMD___{komponentenId}_{datenpunktId}";
                    }

                    guidRueckmeldeAktorenUmgesetzt.Add(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower()));
                }
            }

            GC.Collect();

            List<TuerkomponenteMatrixDTO> dtoItems = new(entityResult.Items.Count);

            foreach (Tuerkomponente tuerkomponente in entityResult.Items)
            {
                TuerkomponenteMatrixDTO dto = new()
                {
                    KomponentenId = tuerkomponente.KomponentenId,
                    Kanal = tuerkomponente.Kanalnummer?.ToString(),
                    BezeichnungWHU = tuerkomponente.LanbeNex,
                    Produktname = tuerkomponente.Produktname
                };

                if (dto.KomponentenId is not null)
                {
                    // This lookup cannot throw. Every component on the page with a KomponentenId
                    // was given an entry in the first loop.
                    IQueryable<Aktor> query = aktorenNachKomponentenId[dto.KomponentenId];

                    // The checks below are tried in a fixed order: passive cylinder first, then
                    // battery management, then everything else. Each check only looks at aktors
                    // whose component has the matching flags.
                    if (tuerkomponente.PassivZylinder)
                    {
                        Aktor? aktor = await query.FirstOrDefaultAsync(e => e.Tuerkomponente.PassivZylinder);

                        if (aktor != null)
                        {
                            long? datenpunktId = aktor.DatenpunktId;
                            string? guid;

                            if (aktor.Tuerkomponente.Tuer != null)
                            {
                                guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                            }
                            else
                            {
                                guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                            }

                            if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                            {
                                // A passive cylinder reports its feedback under the AktorZ name.
                                // Every other case uses the MitBatteriemanagement name.
                                dto.Rueckmeldung = nameof(aktor.AktorZ);
                            }
                        }

                    }
                    else if (tuerkomponente.MitBatteriemanagement == true)
                    {
                        // The battery "open" command is checked first. The "close" command is only
                        // checked when no match was found for "open".
                        Aktor? aktor = await query.FirstOrDefaultAsync(e => EF.Functions.Like(e.Aktorname, $"g_Tk_CMD%{nameof(Tuerkomponente.BatteriemanagementEroeffnen)}") && e.Tuerkomponente.PassivZylinder == false && e.Tuerkomponente.MitBatteriemanagement == true);

                        if (aktor != null)
                        {
                            long? datenpunktId = aktor.DatenpunktId;
                            string? guid;

                            if (aktor.Tuerkomponente.Tuer != null)
                            {
                                guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                            }
                            else
                            {
                                guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                            }

                            if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                            {
                                dto.Rueckmeldung = nameof(Tuerkomponente.MitBatteriemanagement);
                            }
                            else
                            {
                                aktor = await query.FirstOrDefaultAsync(e => EF.Functions.Like(e.Aktorname, $"g_Tk_CMD%{nameof(Tuerkomponente.BatteriemanagementSchliessen)}") && e.Tuerkomponente.PassivZylinder == false && e.Tuerkomponente.MitBatteriemanagement == true);

                                if (aktor != null)
                                {
                                    datenpunktId = aktor.DatenpunktId;

                                    if (aktor.Tuerkomponente.Tuer != null)
                                    {
                                        guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                                    }
                                    else
                                    {
                                        guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                                    }

                                    if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                                    {
                                        dto.Rueckmeldung = nameof(Tuerkomponente.MitBatteriemanagement);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This first query takes any aktor of a component without battery
                        // management or passive cylinder. The named "open" and "close" queries
                        // after it are only tried when that first aktor's key does not match.
                        Aktor? aktor = await query.FirstOrDefaultAsync(e => e.Tuerkomponente.PassivZylinder == false && e.Tuerkomponente.MitBatteriemanagement == false);

                        if (aktor != null)
                        {
                            long? datenpunktId = aktor.DatenpunktId;
                            string? guid;

                            if (aktor.Tuerkomponente.Tuer != null)
                            {
                                guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                            }
                            else
                            {
                                guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                            }

                            if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                            {
                                dto.Rueckmeldung = nameof(Tuerkomponente.MitBatteriemanagement);
                            }
                            else
                            {
                                aktor = await query.FirstOrDefaultAsync(e => EF.Functions.Like(e.Aktorname, $"g_Tk_CMD%{nameof(Tuerkomponente.Eroeffnen)}") && e.Tuerkomponente.PassivZylinder == false && e.Tuerkomponente.MitBatteriemanagement == false);

                                if (aktor != null)
                                {
                                    datenpunktId = aktor.DatenpunktId;

                                    if (aktor.Tuerkomponente.Tuer != null)
                                    {
                                        guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                                    }
                                    else
                                    {
                                        guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                                    }

                                    if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                                    {
                                        dto.Rueckmeldung = nameof(Tuerkomponente.MitBatteriemanagement);
                                    }
                                    else
                                    {
                                        aktor = await query.FirstOrDefaultAsync(e => EF.Functions.Like(e.Aktorname, $"g_Tk_CMD%{nameof(Tuerkomponente.Schliessen)}") && e.Tuerkomponente.PassivZylinder == false && e.Tuerkomponente.MitBatteriemanagement == false);

                                        if (aktor != null)
                                        {
                                            datenpunktId = aktor.DatenpunktId;

                                            if (aktor.Tuerkomponente.Tuer != null)
                                            {
                                                guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{dto.KomponentenId}_{datenpunktId}";
                                            }
                                            else
                                            {
                                                guid = $"TK_CMD___{dto.KomponentenId}_{datenpunktId}";
                                            }

                                            if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                                            {
                                                dto.Rueckmeldung = nameof(Tuerkomponente.MitBatteriemanagement);
                                            }
                                        }
                                    }
                                }


                            }
                        }
                    }
                }

                dtoItems.Add(dto);
            }

            // The flag is set before the commit, so the finally block does not dispose the
            // transaction here, not even when CommitAsync throws.
            committed = true;
            await transaction.CommitAsync();

            PagedResult<TuerkomponenteMatrixDTO> res = new()
            {
                Items = dtoItems,
                Page = entityResult.Page,
                PageSize = entityResult.PageSize,
                TotalCount = entityResult.TotalCount
            };
            return res;
        }
        catch
        {
            if (transaction != null)
            {
                await transaction.RollbackAsync();
            }
            throw;
        }
        finally
        {
            if (!committed && transaction != null)
            {
                await transaction.DisposeAsync();
            }

            // Always runs, so the read-only aktor lookup is switched back on no matter how the
            // method ends.
            DbContext.AktorenReadOnlyLookup = true;
        }
    }

    /// <summary>
    /// The text filter with the reserve fields the given environment shows in its list.
    /// </summary>
    public Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression)
        => BuildFilterPredicateByText(filterText, defaultExpression, GetReserveFelderForTextFilter(apiEnvironment));

    public static IReadOnlySet<TuerkomponenteDTO.FeldId> GetReserveFelderForTextFilter(IApiEnvironment apiEnvironment)
        => ImmutableHashSet<TuerkomponenteDTO.FeldId>.Empty;

    /// <summary>
    /// The reserve fields are not used. Filtering is the same as the two-argument overload.
    /// </summary>
    public static Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression, IReadOnlySet<TuerkomponenteDTO.FeldId> reserveFelder)
        => BuildFilterPredicateByText(filterText, defaultExpression);

    public static Expression<Func<Tuerkomponente, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression)
    {
        // When the filter text is blank, the starter returns only defaultExpression, so the caller
        // decides whether "no filter" matches everything or nothing.
        ExpressionStarter<Tuerkomponente> predicate = PredicateBuilder.New<Tuerkomponente>(defaultExpression);
        if (string.IsNullOrWhiteSpace(filterText))
        {
            return predicate;
        }

        // The text is lowercased and trimmed once. Each field is lowercased in the predicate, so
        // the match ignores case. LanbeNex is matched as its text form, e.g. "12" matches 3120.
        string lowerFilterText = filterText.ToLower().Trim();

        predicate.And(tk => (tk.Tuer != null && tk.Tuer.Tuername.ToLower().Contains(lowerFilterText)) ||
                            (tk.Produktname != null && tk.Produktname.ToLower().Contains(lowerFilterText)) ||
                            tk.LanbeNex.ToString().Contains(lowerFilterText) ||
                            (tk.Zusatzkennung != null && tk.Zusatzkennung.ToLower().Contains(lowerFilterText)));

        return predicate;
    }

    /// <summary>
    /// Loads all aktors of every component that owns one of the given aktors, not only the aktors
    /// asked for. They are grouped into one DTO per component, and each AktorenList is ordered by
    /// Aktornummer.
    /// </summary>
    public IReadOnlyCollection<TuerkomponenteDTO> GetItemsByAktorIdsIdWithAktorList(IEnumerable<long> aktorIds)
    {
        IQueryable<long> tuerkomponentenIds = DbContext.Aktoren
            .Where(aktor => aktorIds.Contains(aktor.Id))
            .Select(aktor => aktor.TuerkomponenteId);

        IOrderedQueryable<Aktor> dbQuery = DbContext.Aktoren
            .Where(aktor => tuerkomponentenIds.Contains(aktor.TuerkomponenteId))
            .Include(aktor => aktor.Tuerkomponente).ThenInclude(tuerkomponente => tuerkomponente.Tuer)
            .Include(aktor => aktor.Tuerkomponente).ThenInclude(tuerkomponente => tuerkomponente.TouchTerminal)
            .OrderBy(t => t.Aktornummer);

        Dictionary<long, TuerkomponenteDTO> items = [];

        foreach (Aktor aktor in dbQuery)
        {
            // The first aktor of a component creates its DTO with an empty list. Later aktors of
            // the same component add to that DTO.
            TuerkomponenteDTO item = items.GetOrAdd(aktor.TuerkomponenteId, (_, t) =>
            {
                TuerkomponenteDTO item = t.Item1.Map<TuerkomponenteDTO>(t.Item2);
                item.AktorenList = [];
                return item;
            }, (Mapper, aktor.Tuerkomponente));

            item.AktorenList.Add(Mapper.Map<AktorDTO>(aktor));
        }

        return items.Values;
    }

    /// <summary>
    /// Returns true when the stored door differs from the door in the request. Otherwise it asks
    /// the transaction manager whether new open transactions now apply. A stored null door never
    /// counts as a change.
    /// </summary>
    public async Task<bool> UpdateAndDetectChangesAsync(long id, TuerkomponenteDTO entity, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        await base.UpdateAsync(id, entity, specialFlag, principal, withTransaction);
        // Reads the record back after the update, so the comparison uses what was stored, not the
        // incoming DTO.
        TuerkomponenteDTO? tuerkomponenteEntry = await GetByIdDtoInternalAsync(id);

        if (tuerkomponenteEntry == null)
        {
            throw new ObjectNotFound();
        }

        if (tuerkomponenteEntry.TuerId != null)
        {
            if (tuerkomponenteEntry.TuerId != entity.TuerId)
            {
                return true;
            }
        }

        ITransaktionenManager transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
        bool changes = transaktionenManager.CheckForNewOpenTransaktions(tuerkomponenteEntry);
        return changes;
    }

    /// <summary>
    /// Returns false, and writes nothing, when no component has this KomponentenId.
    /// </summary>
    public async Task<bool> UpdateSchliessungenUndBatterieNutzungAsync(uint komponentenId, TuerkomponenteDTO.SchliessungenUndBatterieNutzung dto)
    {
        Tuerkomponente? tk = await GetByKomponentenIdAsync(komponentenId);

        if (tk == null)
        {
            return false;
        }

        tk.Anzahlschliessungen = dto.NumberOfAccessAttempts;

        // Battery counters and remaining capacity are only written for active components with
        // battery management. The total locking count is always written.
        if (tk is { PassivZylinder: false, MitBatteriemanagement: true })
        {
            tk.Batterieanzahlschliessungen = dto.NumberOfAccessAttemptsSinceLastBatteryChange;
            tk.BatterieRestkapazitaet = dto.Restkapazitaet;

            if (dto.BatteryChangeInfo != null)
            {
                // The battery type is only set again when the event reports a battery change. The
                // event time is then used as the date of the last change.
                tk.BatterieLetzterWechsel = dto.EventTime;

                CommTuerkomponenteDTO commTk = Mapper.Map<CommTuerkomponenteDTO>(tk);

                BatteryTableEntry? currentEntry =
                    await _commTuerkomponentenWorker.FindBatteryTableEntryAsync((uint)dto.BatteryChangeInfo.BatteryTypeId, dto.BatteryChangeInfo.TableVersion, commTk);

                _commTuerkomponentenWorker.SetBatteryTypeInTuerkomponente(currentEntry, tk);
            }
        }

        // Saves the component before the history row is added, so its new counters are stored even
        // if adding the history fails.
        await DbContext.SaveChangesAsync();

        // Each call adds one history row, including calls for components without battery
        // management. Their battery count is still copied from the event.
        await _tuerkomponentenSchliessungenHistorieManager.AddAsync(new TuerkomponentenSchliessungenHistorie
        {
            TuerkomponenteId = tk.Id,
            Tuerkomponente = tk,
            EventErzeugt = dto.EventTime,
            EventTyp = dto.EventType,
            Anzahlschliessungen = dto.NumberOfAccessAttempts,
            Batterieanzahlschliessungen = dto.NumberOfAccessAttemptsSinceLastBatteryChange,
        }, true);

        await DbContext.SaveChangesAsync();


        return true;
    }
}
