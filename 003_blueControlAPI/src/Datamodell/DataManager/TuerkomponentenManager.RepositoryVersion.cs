/*
 * Loads, synchronises, filters and maps door components (Tuerkomponente) and their DTOs. Reads
 * fetch entities through GetAsync or GetAllAsync, map them to DTOs and then run the data enhancer
 * on the result. Writes change fields on the loaded entity and persist them through UpdateAsync or
 * a repository save. Synchronisation stamps the entity, delegates to a lower overload with
 * optional collection lists, and can queue a high-priority background job that hands those lists
 * to the transaction and permission managers. ApplyDTO maps a DTO onto an entity, then sets repair
 * flags, comfort-zone actors and the short display text on the result.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Communication;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Repository;
using Newtonsoft.Json;
using Polly;
using Serilog;
using Seq.Api.Model.Action;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager
{
    #nullable enable
    /// <summary>
    /// Die Klasse versorgt alle Elemente einer Tuerkomponente und bildet sie auf eine DTO-Annehmlichkeit ab.<br/>
    /// Wird ein DTO bearbeitet und gespeichert, dann wird dieser Manager die Tuerkomponente synchronisieren.
    /// </summary>
    public partial class TuerkomponentenManager :
        BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
        ITuerkomponentenManager,
        ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, TuerkomponenteDTO.FeldId>
    {
#region ITuerkomponentenManager-Implementation

        /// <summary>
        /// Resolves the id to an entity first; an unknown id returns silently, without error and
        /// without running any synchronisation step.
        /// </summary>
        public async Task TuerkomponenteSynchronisierenAsync(long tuerkomponenteId, bool synchronizeTblAktor = true, bool synchronizeTblBerechtigung = true, bool synchronizeTblEreignisPartition = true, bool synchronizeTblDtKonfiguration = false, List<TblPartition>? partitions = null)
        {
            var tuerkomponente = await GetAsync(tuerkomponenteId);
            if (tuerkomponente == null)
                return;
            await TuerkomponenteSynchronisierenAsync(tuerkomponente, synchronizeTblAktor, synchronizeTblBerechtigung, synchronizeTblEreignisPartition, synchronizeTblDtKonfiguration, partitions);
        }

        public async Task TuerkomponenteSynchronisierenAsync(Tuerkomponente tuerkomponente, bool synchronizeTblAktor = true, bool synchronizeTblBerechtigung = true, bool synchronizeTblEreignisPartition = true, bool synchronizeTblDtKonfiguration = false, List<TblPartition>? partitions = null)
        {
            // Es wird synchronisiert => Jetzt als geändert markieren
            tuerkomponente.GeaendertUm = DateTime.Now;

            // Avoid double work
            if (synchronizeTblEreignisPartition)
            {
                synchronizeTblDtKonfiguration = false;
            }

            // A null list tells the inner overload to skip actors; a non-null list is created here
            // and the same instance is later captured by the background job, so the job sees
            // whatever the inner call put into it.
            List<TblAktor>? aktorList = null;
            if (synchronizeTblAktor)
            {
                aktorList = new List<TblAktor>();
            }
            List<TblBerechtigung>? berechtigungList = null;
            if (synchronizeTblBerechtigung)
            {
                berechtigungList = new List<TblBerechtigung>();
            }

            // Runs the main synchronisation; the DtKonfiguration flag passed here is already false
            // whenever event partitions are being synchronised.
            await TuerkomponenteSynchronisierenAsync(tuerkomponente, partitions, aktorList, berechtigungList, dtKonfiguration: synchronizeTblDtKonfiguration);

            if (synchronizeTblEreignisPartition)
            {
                var eventHandler = ApiEnvironment.ApiScope.Resolve<IBackgroundEventHandler>();
                // The job runs after this method returns and uses the captured entity, lists and
                // partitions; with synchronizeTblAktor or synchronizeTblBerechtigung set to false,
                // the matching list is passed on as null.
                eventHandler.AddSingleJobNoQueue(TaskPriority.High, "MTT-SetAktorList", CultureInfo.CurrentCulture, async j =>
                {
                    await j.Api.TransaktionenManager.SynchronisiereAktorenZuTuerkomponenteAsync(tuerkomponente, aktorList);
                    await j.Api.BerechtigungenManager.SynchronisiereBerechtigungenZuTuerkomponenteAsync(tuerkomponente, berechtigungList);
                    // Notification refreshes happen only when partitions were supplied; both calls
                    // are discarded with "_" and are not awaited, and AnlagenId must have a value
                    // or the null-forgiving ".Value" throws.
                    if (partitions != null)
                    {
                        var helper = j.Api.ApiEnvironment.ApiScope.Resolve<IBackgroundTaskHelper>();
                        _ = helper.Refresh(ApiEnvironment, BenutzerId, ApiEnvironment.AnlagenId!.Value, NotificationHubTask.Ereignisse, null, partitions);
                        _ = helper.Refresh(ApiEnvironment, BenutzerId, ApiEnvironment.AnlagenId!.Value, NotificationHubTask.PartitionKonfliktkanaele, null, partitions);
                    }
                });
            }
        }

        /// <summary>
        /// Returns null for an unknown id; otherwise maps the entity to a DTO and lets the data
        /// enhancer fill it in before returning it.
        /// </summary>
        public async Task<TuerkomponenteDTO?> GetByIdAsync(long id, bool loadParent = false,
            bool loadGroup = false)
        {
            var item = await GetAsync(id, loadParent, loadGroup);
            if (item == null)
                return null;
            var itemDto = MapToDTO(item);
            await Dependencies.DataEnhancerSetter.SetEnhancer().EnhanceDataAsync(itemDto);
            return itemDto;
        }

        /// <summary>
        /// Each null argument keeps the stored flag, and each non-null one overwrites it; for
        /// example emaFehler=true with sabotage=null sets AnforderungWartungEmaFehler to true and
        /// leaves AnforderungWartungSabotage unchanged.
        /// </summary>
        public async Task WartungAnfordernAsync(TuerkomponenteDTO tuerkomponenteDto, bool? emaFehler,
            bool? emaWiederholt, bool? sabotage, bool? eiloeffnung, bool? sabotageEma, bool? sabotageEmaWiederholt)
        {
            var dbTuerkomponente = await GetAsync(tuerkomponenteDto.Id);
            if (dbTuerkomponente == null)
                return;

            dbTuerkomponente.AnforderungWartungEmaFehler = emaFehler ?? dbTuerkomponente.AnforderungWartungEmaFehler;
            dbTuerkomponente.AnforderungWartungEmaWiederholt = emaWiederholt ?? dbTuerkomponente.AnforderungWartungEmaWiederholt;
            dbTuerkomponente.AnforderungWartungSabotage = sabotage ?? dbTuerkomponente.AnforderungWartungSabotage;
            dbTuerkomponente.AnforderungWartungEiloeffnung = eiloeffnung ?? dbTuerkomponente.AnforderungWartungEiloeffnung;
            dbTuerkomponente.AnforderungWartungSabotageEma = sabotageEma ?? dbTuerkomponente.AnforderungWartungSabotageEma;
            dbTuerkomponente.AnforderungWartungSabotageEmaWiederholt = sabotageEmaWiederholt ?? dbTuerkomponente.AnforderungWartungSabotageEmaWiederholt;

            // Assumes a principal is present; the null-forgiving operator hides a missing one from
            // the compiler.
            await UpdateAsync(dbTuerkomponente, blueControlPrincipal!);
        }

        /// <summary>
        /// Clears all six maintenance request flags unconditionally and stamps LetzteWartung with
        /// local time; an unknown id changes nothing.
        /// </summary>
        public async Task WartungAbschliessenAsync(TuerkomponenteDTO tuerkomponenteDto)
        {
            var dbTuerkomponente = await GetAsync(tuerkomponenteDto.Id);
            if (dbTuerkomponente == null)
                return;

            dbTuerkomponente.AnforderungWartungSabotage = false;
            dbTuerkomponente.AnforderungWartungSabotageEma = false;
            dbTuerkomponente.AnforderungWartungSabotageEmaWiederholt = false;
            dbTuerkomponente.AnforderungWartungEmaFehler = false;
            dbTuerkomponente.AnforderungWartungEmaWiederholt = false;
            dbTuerkomponente.AnforderungWartungEiloeffnung = false;
            dbTuerkomponente.LetzteWartung = DateTime.Now;

            await UpdateAsync(dbTuerkomponente, blueControlPrincipal!);
        }

        /// <summary>
        /// Returns the Value of the first motor design whose Bauform equals the component's own
        /// Bauform, or null when the component is missing or nothing matches.
        /// </summary>
        public async Task<string?> GetKompatiblenMotorbauformAsync(long tuerkomponenteId)
        {
            var item = await GetAsync(tuerkomponenteId);
            if (item == null)
                return null;

            // Reloads the component through the door-component repository so that its motor design
            // collection is available for the lookup below.
            var all = await Repository.TuerkomponentenRepository.GetTuerkomponenteFromAsync(new List<long> { tuerkomponenteId });
            return all.SelectMany(tk => tk.TuerbaustueckMotorbauformMotorbauform).Where(mbf => mbf.Bauform == item.Bauform).Select(mbf => mbf.Value).FirstOrDefault();
        }

        public async Task<IResultList<TuerkomponenteDTO>> GetAllHotelkomponentenAsync(bool nurEigene = false, bool loadParent = false, bool loadGroup = false)
        {
            // Keeps only entries flagged both as hotel component and as door component; with
            // nurEigene set, ImportquelleLanbenex must also equal the repository's
            // IdentifikationswerteKompatibelQuery value.
            var all = await GetAllAsync(tk =>
                    tk.Hotelkomponente == true
                    && tk.IstTuerkomponente == true
                    && (!nurEigene || tk.ImportquelleLanbenex == Repository.HotelkomponentenRepository
                        .IdentifikationswerteKompatibelQuery)
                , loadParent: loadParent, loadGroup: loadGroup);

            var allList = all.ToList();
            // The record "with" expression keeps the rest of the result metadata and only swaps
            // the entity list for DTOs produced by the explicit cast.
            var convertedResult = all with { ResultList = (allList).ConvertAll(t => (TuerkomponenteDTO)t) };

            await Dependencies.DataEnhancerSetter.SetEnhancer().EnhanceDataAsync(convertedResult.ResultList);

            return convertedResult;
        }


        /// <summary>
        /// Loads every component whose id is in the list; ids without a match are simply absent
        /// from the result.
        /// </summary>
        public async Task<IResultList<TuerkomponenteDTO>> GetHotelkomponentenByIdAsync(List<long> ids)
        {
            var all = await GetAllAsync(tk => ids.Contains(tk.Id));

            // Throws only when none of the found items is a hotel component, so a mix passes; an
            // empty id list or no matches also throws, because Any on an empty list is false.
            if (all.ResultList.Any(tk => tk.Hotelkomponente) == false)
                throw new ArgumentException("Bei dem angegebenen Element handelt es sich nicht um eine Hotelkomponente");

            var allList = all.ToList();
            var dtos = allList.ConvertAll(t => (TuerkomponenteDTO)t);

            var convertedResult = all with { ResultList = dtos };

            await Dependencies.DataEnhancerSetter.SetEnhancer().EnhanceDataAsync(convertedResult.ResultList);

            return convertedResult;
        }

        public async Task<Dictionary<uint, ITblBaustein>> BasistuerEigenschaftenBereitstellenAsync(List<uint> enabledDriveDirections)
        {
            // Always asks for the Bndtuer design, limited to the given drive directions.
            return await DaritDataRepository.BasistuerEigenschaftenBereitstellenAsync(Bauformen.Bndtuer, enabledDriveDirections);
        }

        /// <summary>
        /// Returns silently when the component or its partition assignments are missing.
        /// </summary>
        public async Task ActivateDontUseFlag(long tuerkomponenteId)
        {
            var tuerkomponente = await GetAsync(tuerkomponenteId);
            if (tuerkomponente?.PartitionAssignments == null)
                return;

            // Throws unless the first partition assignment has an actor with Aktornummer 1; a null
            // actor fails the same pattern and throws too.
            if (tuerkomponente.PartitionAssignments?.FirstOrDefault()!.Aktor is not { Aktornummer: 1 })
                throw new InvalidOperationException(
                    "Die ausgewählte Tuerkomponente enthält keinen Aktor mit der Aktornummer 1." +
                        "Der DontUse Flag soll angesetzt werden ID: " + tuerkomponenteId);

            // Setting Aktive_Passive to false is the flag change; it is saved and announced before
            // the component is removed.
            tuerkomponente.Aktive_Passive = false;

            await Repository.UpdateAsync(tuerkomponente, BenutzerId);

            // Publishes the changed entity together with the caller's principal id so that
            // subscribers of the door-component event can react.
            Dependencies.GetService<IEventAggregator>().GetEvent<DoorComponentDataChangedEvent>()
                .Publish(new EntityEventArgs<Tuerkomponente?>
                {
                    Entity = tuerkomponente,
                    PrincipalId = blueControlPrincipal!.PrincipalId
                });
            // Queues removal of the component as a high-priority background job whose name carries
            // the id; the job goes through the background API's TuerkomponentenManager, not this
            // instance.
            await Dependencies.GetService<IBackgroundEventHandler>().AddSingleJobAsync(TaskPriority.High, "RemoveServiceTuerkomponente[" + tuerkomponente.Id + "]", CultureInfo.CurrentCulture, j => j.Api.TuerkomponentenManager.RemoveAsync(tuerkomponenteId));
        }
        #endregion


#region Override

        /// <summary>
        /// Matches doors with the door filter, loads their ids, then keeps components that either
        /// belong to one of those doors or match the component filter.
        /// </summary>
        protected override async Task<IResultFilter<Tuerkomponente>> DoFilterTextAsync(
            IResultFilter<Tuerkomponente> iSource, string filterText, IApiCallParams? param = null)
        {
            var (tuerenFilter, mandantId, filter) = GetFilterText(filterText);
            // mandantId is 0 when the text is not numeric or is "0", and then doors of every
            // Mandant are searched.
            var tuereQuery = mandantId == 0 ? Repository.TuerenRepository.Query : Repository.TuerenRepository.Query.Where(t => t.MandantId == mandantId);

            tuereQuery = tuereQuery.Where(tuerenFilter.Item1);

            // Materialising the ids turns them into a plain list that the component query below
            // can test with Contains.
            var tuerenIds = await tuereQuery.Select(t => t.Id).ToListAsync();

            // The cast requires the source to be the two-type result filter; any other
            // implementation throws InvalidCastException here.
            var source = (IResultFilter<Tuerkomponente, TuerkomponenteDTO>)iSource;

            Expression<Func<Tuerkomponente, bool>> tuerenMatch = tk => tk.TuerbaustueckTurenTuer.Any(t => tuerenIds.Contains(t.Id));
            // Builds one predicate on a single shared parameter: the door match OR the text filter
            // invoked on that same parameter.
            var combined = Expression.Lambda<Func<Tuerkomponente, bool>>(
                Expression.OrElse(tuerenMatch.Body, Expression.Invoke(filter, tuerenMatch.Parameters[0])),
                tuerenMatch.Parameters[0]);
            var filteredQuery = source.Query.Where(combined);


            // The record copy keeps all other settings of the source and replaces only its query.
            return source with {Query = filteredQuery};
        }



        /// <summary>
        /// Überschreibt die Standardmethode <see cref="BaseDataManager{TDbModel,TDtoClass}.MapToDTOAsync" />
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected async override Task<TuerkomponenteDTO?> MapToDTOAsync(Tuerkomponente? e)
        {
            // Mapping null gives null, and the method returns early before the specifics are
            // filled in.
            var tuerkomponenteDTO = MapToDTO(Mapper, e);

            if (tuerkomponenteDTO == null)
                return null;

            await FillDataManagerSpecifics(tuerkomponenteDTO, e);

            // Crone data is applied first and the electronic callback second; each call returns
            // the DTO that the next step and the caller use.
            tuerkomponenteDTO = tuerkomponenteDTO.ApplyCrone(Mapper);
            tuerkomponenteDTO = tuerkomponenteDTO.ApplyElectronicCallback(Mapper);
            return tuerkomponenteDTO;
        }

#endregion

#region Static Overrides

        /// <summary>
        /// NotNullIfNotNull tells nullable analysis that a non-null item always yields a non-null
        /// DTO.
        /// </summary>
        [return: NotNullIfNotNull("item")]
        public static TuerkomponenteDTO? MapToDTO(IMapper mapper, Tuerkomponente? item)
        {
            var tuerkomponenteDTO = ModelToDtoMappings.MapToDTO(mapper, item);
            return tuerkomponenteDTO;
        }

        /// <summary>
        /// Same contract as MapToDTO: a non-null DTO gives a non-null entity.
        /// </summary>
        [return: NotNullIfNotNull("item")]
        public static Tuerkomponente? MapToModel(IMapper mapper, TuerkomponenteDTO? item)
        {
            return DtoToModelMappings.MapToModel(mapper, item);
        }

        public override Tuerkomponente? ApplyDTO(in Tuerkomponente entity, in TuerkomponenteDTO item)
        {
            // Maps the DTO onto the given entity; every later step works on the returned model,
            // which may be null.
            var dbModel = DtoToModelMappings.MapToModel(Mapper, item, entity);

            // Only with more than one partition assignment is each actor logged as JSON and, when
            // present, given the DTO values.
            if (dbModel?.PartitionAssignments != null && dbModel.PartitionAssignments.Count() > 1)
            {
                foreach (var partitionAssignment in dbModel.PartitionAssignments)
                {
                    Logger.LogInformation("Aktor-Tuerkomponente-Partition: " + JsonConvert.SerializeObject(partitionAssignment.Aktor));
                    if (partitionAssignment.Aktor != null)
                    {
                        partitionAssignment.Aktor.ApplyDTO(partitionAssignment.Aktor, item);
                    }
                }
            }

            // A null recommendation skips the switch; each handled case marks the effective flag
            // true and its "Umgesetzt" counterpart false, and other values change nothing.
            var recommendedRepair = dbModel?.GenereateRecommendedRepair(Mapper);

            if (recommendedRepair != null)
            {
                switch (recommendedRepair)
                {
                    case TuerkomponenteDTO.RecommendedRepair.EiloeffnungEffektiv:
                        dbModel!.EiloeffnungEffektiv = true;
                        dbModel.EiloeffnungEffektivUmgesetzt = false;
                        break;
                    case TuerkomponenteDTO.RecommendedRepair.EmaFehler:
                        dbModel!.EmaFehlerEffektiv = true;
                        dbModel.EmaFehlerEffektivUmgesetzt = false;
                        break;
                }
            }

            // Comfort-zone values are written onto the actors after the repair flags and before
            // the display text is generated.
            ApplyKomfortzonen(dbModel, item);

            // The display short text is overwritten only when generation yields a value and the
            // model exists, so a null result keeps the previous text.
            var anzeigekurztext = GenerateAnzeigekurztext(dbModel, Mapper);
            if (anzeigekurztext != null && dbModel != null)
            {
                dbModel.Anzeigekurztext = anzeigekurztext;
                Logger.LogInformation("Tuerkomponente: " + JsonConvert.SerializeObject(dbModel.Anzeigekurztext));
            }

            return dbModel;
        }

        /// <summary>
        /// Überträgt die Backend-Felder BetriebsartKomfortzoneAbmWechsel/Sperre/Freigabe
        /// auf die Aktoren der ersten drei Partitionszuordnungen. Setzt <see cref="Tuerkomponente.KomfortzoneAktiv"/>
        /// auf <c>true</c>, wenn die Versionsfelder im Payload vorhanden sind.
        /// </summary>
        internal void ApplyKomfortzonen(Tuerkomponente? dbModel, TuerkomponenteDTO item)
        {
            // Needs at least three partition assignments; with fewer, neither the actors nor
            // KomfortzoneAktiv change.
            if (dbModel is not { PartitionAssignments.Count: >= 3 })
                return;

            // When none of the three DTO fields has a value, the method returns before touching
            // any actor.
            var hasVersionFields = item.BetriebsartKomfortzoneAbmWechsel.HasValue
                                   || item.BetriebsartKomfortzoneSperre.HasValue
                                   || item.BetriebsartKomfortzoneFreigabe.HasValue;

            if (!hasVersionFields)
                return;

            // Map backend booleans (false/true) onto 0/1.
            static long? ToNio(bool? v) => v.HasValue ? (v.Value ? 1L : 0L) : null;

            // Zones follow the collection's order: index 0 gets AbmWechsel, 1 Sperre, 2 Freigabe;
            // for example true, null, false passes 1, null and 0 to TrySetAktorWert.
            var zones = dbModel.PartitionAssignments.ToList();
            TrySetAktorWert(zones[0].Aktor, ToNio(item.BetriebsartKomfortzoneAbmWechsel), nameof(item.BetriebsartKomfortzoneAbmWechsel));
            TrySetAktorWert(zones[1].Aktor, ToNio(item.BetriebsartKomfortzoneSperre), nameof(item.BetriebsartKomfortzoneSperre));
            TrySetAktorWert(zones[2].Aktor, ToNio(item.BetriebsartKomfortzoneFreigabe), nameof(item.BetriebsartKomfortzoneFreigabe));

            // Set to true as soon as any one of the three fields had a value, even if the others
            // were null.
            dbModel.KomfortzoneAktiv = true;
        }


#endregion

#region Public

        /// <summary>
        /// Loads the components for the given ids, ignoring ids without a match, and flips
        /// Hotelkomponente only where it differs from the requested value.
        /// </summary>
        public async Task ChangeHotelkomponenteAsync(IReadOnlySet<long> tuerkomponentenIds, bool enabled)
        {
            var tuerkomponenten = await Repository.Query.Where(tk => tuerkomponentenIds.Contains(tk.Id)).ToListAsync();
            tuerkomponenten.Where(tk => tk.Hotelkomponente != enabled).ToList().ForEach(tk => tk.Hotelkomponente = enabled);

            // Saves through the door-component repository; the changed entities were loaded
            // through Repository.Query above.
            await Repository.TuerkomponentenRepository.SaveChangesAsync();
        }


        /// <summary>
        /// Every given actor needs a TuerkomponenteId, because ".Value" throws on null.
        /// </summary>
        public async Task<IEnumerable<TuerkomponenteDTO>> GetAllMitAktualisierengDerPartitionsAsync(IEnumerable<Aktor> aktorList)
        {
            var aktorenList = aktorList.ToList();
            var einzelschliessungen = await Repository.TuerkomponentenRepository
                .GetEinzelschliessungenByTuerkomponenteIdAsync(aktorenList.Select(ea => ea.TuerkomponenteId!.Value)).ConfigureAwait(false);

            var aktors = await Repository.AktorenRepository.GetByIdAsync(aktorenList.Select(a => a.Id)).ConfigureAwait(false);
            foreach (var aktor in aktors)
            {
                // Copies the incoming Aktornummer onto each stored actor; with duplicate ids the
                // first matching entry in the list wins.
                aktor.Aktornummer = aktorenList.First(a => a.Id == aktor.Id).Aktornummer;
            }

            // Partition assignments are updated first; the method then returns every component
            // whose TuerkomponenteAktornummer is 1, not just the ones touched.
            await UpdatePartitionAssignmentsForNormalAktorenAsync(einzelschliessungen, aktors);
            return (await GetAllAsync(t => t.TuerkomponenteAktornummer == 1)
                .ConfigureAwait(false)).ToWeaklyTypedEnumerable();
        }

#endregion

#region Private

        /// <summary>
        /// Numeric text also matches the Mandant of the component or of any of its doors, while
        /// other text matches door names; both variants search Bezeichnung and
        /// ImportquelleLanbenex.
        /// </summary>
        private ((Expression<Func<Tuer, bool>>, Lazy<Func<Tuer, bool>>) tuerenFilter, long mandantId, Expression<Func<Tuerkomponente, bool>> filter) GetFilterText(string filterText)
        {
            var isMandantIdFilter = long.TryParse(filterText, out var mandantId);

            var tuerenFilter = RepositoryHelpers.GetSimpleExpressionFilterFunction<Tuer>(filterText);

            Expression<Func<Tuerkomponente, bool>> filter;
            if (isMandantIdFilter)
            {
                // The last clause but one strips dashes and tests the last seven characters, so
                // "12-3456-7890" becomes "1234567890" and is matched by the prefix "45" through
                // "4567890".
                filter = t => t.MandantId == mandantId
                            || t.Bezeichnung!.Contains(filterText)
                            || t.ImportquelleLanbenex!.Contains(filterText)
                            || t.ImportquelleLanbenex!.Replace("-", "")!.StartsWith(filterText)
                            || t.ImportquelleLanbenex!.Replace("-", "").Substring(t.ImportquelleLanbenex!.Replace("-", "").Length - 7)!.StartsWith(filterText)
                            || t.TuerbaustueckTurenTuer.Any(tuer => tuer.MandantId == mandantId);
            }
            else
            {
                filter = t => t.Bezeichnung!.Contains(filterText)
                            || t.ImportquelleLanbenex!.Contains(filterText)
                            || t.ImportquelleLanbenex!.Replace("-", "")!.StartsWith(filterText)
                            || t.ImportquelleLanbenex!.Replace("-", "").Substring(t.ImportquelleLanbenex!.Replace("-", "").Length - 7)!.StartsWith(filterText)
                            || t.TuerbaustueckTurenTuer.Any(tuer => tuer.Bezeichnung!.Contains(filterText));
            }

            // The door filter is returned alongside so that DoFilterTextAsync can select matching
            // doors on its own.
            return (tuerenFilter, mandantId, filter);
        }

        /// <summary>
        /// Wird benötigt um das gecachte hydrationRefreshToken zu überprüfen.
        /// Es sollte so weit wie möglich aktuell gehalten werden und beschreibt das refreshDatum
        /// eines einzelnen Aktors bzw Maschine bzw Berechtigungs, damit die Tuerkomponente korrekt
        /// gehydriert und nicht gelesen aus dem Cache zurückgegeben wird.
        /// </summary>
        public Ereignisparameter? HydrationRefreshTokenEreignisparameter { get; set; }

#endregion
    }
}
