/*
 * Provides two paged list queries over door components. GetItemsAsync narrows the base query by an
 * optional mandant and by three-valued door and LanbeNex filters, then hands it to the shared
 * paging helper. GetMatrixItemsAsync pages one mandant's default-view components by channel number
 * inside a transaction, with the actuator read-only lookup switched off. It gathers each
 * component's command actuators into a set of (key, lowercased name) pairs. It then picks one
 * actuator per component by the component's kind and sets the DTO's Rueckmeldung when that
 * actuator's pair is in the set.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    public async Task<PagedResult<TuerkomponenteDTO>> GetItemsAsync(TuerkomponenteDTO.ListQueryParameters queryParameters)
    {
        // Id and ascending are passed in as the defaults for the sort.
        queryParameters.DefaultInitialisieren(nameof(Tuerkomponente.Id), ListQueryParameters.SortOrder.Ascending);
        IQueryable<Tuerkomponente> entityQuery = EntityQueryBase;

        if (queryParameters.Mandant is not null)
        {
            // The nullable value is cast to a plain long outside the lambda, so the expression
            // tree compares against a captured non-nullable value.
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
    /// Returns one matrix row per component on the requested page. When mandant is null, EF Core's
    /// null semantics make the MandantId comparison match components that have no mandant.
    /// </summary>
    public async Task<PagedResult<TuerkomponenteMatrixDTO>> GetMatrixItemsAsync(long? mandant, int page, int pageSize, bool skipTotal)
    {
        // The committed flag tells the finally block whether the transaction still needs
        // disposing. It is set just before CommitAsync.
        IDbContextTransaction? transaction = null;
        bool committed = false;

        try
        {
            transaction = await DbContext.Database.BeginTransactionAsync();
            // This stays switched off for the whole read. The finally block sets it back to true,
            // whatever its value was before.
            DbContext.AktorenReadOnlyLookup = false;


            // Sorting is fixed to Kanalnummer ascending. Page, page size and skipTotal are passed
            // through unchanged.
            ListQueryParameters queryParameters = new()
            {
                Mandant = mandant,
                SortBy = nameof(Tuerkomponente.Kanalnummer),
                SortOrder = ListQueryParameters.SortOrder.Ascending,
                Page = page,
                PageSize = pageSize,
                SkipTotal = skipTotal
            };

            // DefaultView == true leaves out components whose DefaultView is false or null.
            IQueryable<Tuerkomponente> entityQuery = EntityQueryBase.Where(e => e.MandantId == mandant && e.DefaultView == true);

            PagedResult<Tuerkomponente> entityResult = await GetPagedResultAsync(entityQuery, queryParameters);


            // The query is only composed here and runs later, once per component. In SQL LIKE,
            // each underscore matches any single character, so "g_Tk_CMD%" also accepts other
            // characters in those two positions.
            IQueryable<Aktor> aktorQuery = DbContext.Aktoren.Where(a => EF.Functions.Like(a.Aktorname, "g_Tk_CMD%")).AsNoTracking();

            Dictionary<uint?, IQueryable<Aktor>> aktorenNachKomponentenId = new(entityResult.Items.Count);

            // foreach gives each pass a fresh tuerkomponente variable, so every stored query
            // filters on its own component's KomponentenId. Components without a KomponentenId get
            // no query.
            foreach (Tuerkomponente tuerkomponente in entityResult.Items)
            {
                if (tuerkomponente.KomponentenId is not null)
                {
                    aktorenNachKomponentenId[tuerkomponente.KomponentenId] = aktorQuery.Where(a => a.DatenpunktKomponenteId == tuerkomponente.KomponentenId);
                }
            }

            // KeyValuePair is a struct with default equality, so Contains compares both the key
            // string and the lowercased name.
            HashSet<KeyValuePair<string, string>> guidRueckmeldeAktorenUmgesetzt = [];

            foreach ((uint? komponentenId, IQueryable<Aktor> query) in aktorenNachKomponentenId)
            {
                // Enumerating the IQueryable synchronously runs one database query per component.
                foreach (Aktor aktor in query)
                {
                    long? datenpunktId = aktor.DatenpunktId;
                    string? guid;

                    if (aktor.Tuerkomponente.Tuer != null)
                    {
                        // Example: door lNr 12, component 5 and datapoint 300 give
                        // "TK_CMD___12_5_300". Without a door the key is "TK_CMD___5_300". A null
                        // datapoint id becomes an empty segment, as in "TK_CMD___5_".
                        guid = $"TK_CMD___{aktor.Tuerkomponente.Tuer.lNr}_{komponentenId}_{datenpunktId}";
                    }
                    else
                    {
                        guid = $"TK_CMD___{komponentenId}_{datenpunktId}";
                    }

                    // The name is lowercased here, so every Contains check below lowercases too.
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

                // Components without a KomponentenId still get a row, but with no Rueckmeldung.
                // For all others the dictionary lookup below always finds a key, because each such
                // id was added above.
                if (dto.KomponentenId is not null)
                {
                    IQueryable<Aktor> query = aktorenNachKomponentenId[dto.KomponentenId];

                    // Exactly one of three branches runs: passive cylinder, battery management, or
                    // neither. Each one uses its own actuator choice and fallbacks.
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

                            // The set holds a pair for every actuator that this same per-component
                            // query returned earlier, built with the same key formula. A match
                            // therefore means this actuator was among them.
                            if (guidRueckmeldeAktorenUmgesetzt.Contains(new KeyValuePair<string, string>(guid, aktor.Aktorname.ToLower())))
                            {
                                // nameof gives the literal "AktorZ", not the property's value.
                                dto.Rueckmeldung = nameof(aktor.AktorZ);
                            }
                        }

                    }
                    else if (tuerkomponente.MitBatteriemanagement == true)
                    {
                        // The pattern requires the actuator name to end with
                        // "BatteriemanagementEroeffnen".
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
                                // The closing actuator is tried only when an opening actuator was
                                // found but its pair is missing. If no opening actuator exists,
                                // this fallback is not reached.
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
                        // The first actuator of a plain component is tried first. If its pair is
                        // missing, the Eroeffnen and then the Schliessen actuators are tried. Any
                        // match sets "MitBatteriemanagement", as in the battery branch.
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
                                        // This is reached only when both earlier actuators were
                                        // found but neither pair was in the set.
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

                // Every component on the page is added, whether or not a Rueckmeldung was set, so
                // the DTO order follows the paged order.
                dtoItems.Add(dto);
            }

            committed = true;
            // Nothing is written in this method, so the commit only ends the transaction.
            await transaction.CommitAsync();

            // The page data and TotalCount come from the entity paging, so the count refers to
            // components.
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
                // The transaction is rolled back before the bare throw rethrows the original
                // exception with its stack trace.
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

            // This runs on success and on failure, so later lookups always go back to read-only
            // mode.
            DbContext.AktorenReadOnlyLookup = true;
        }
    }
}
