/*
 * Changes the lock state of a key medium's single-lock and group-lock permissions through the
 * DbContext the manager shares. To unblock a medium, the code loads its single locks and throws if
 * any lock is still in flight. It then deletes scheduled GHS blocks of general media on offline
 * components. Each remaining lock becomes unblocked or pending-unblock, and any right that does
 * not fit the actor's EMA kind is stripped. Other methods finish a medium's pending permissions,
 * create missing general-medium permissions for new door components, test whether a permission
 * exists, work out a medium's block status and remove actors' permissions. Each writing method
 * saves before it writes the change protocol, and several then signal the changes worker.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
    {
        /// <summary>
        /// Unblocks all single-lock permissions of one key medium and returns them as DTOs together
        /// with the highest block status left among them. Throws if any permission is still being
        /// blocked or is already waiting to be unblocked.
        /// </summary>
        public async Task<(List<EinzelschliessungDTO> notApplicableForSchliessmedium, BerechtigungsSperrStatus state)> SchliessmediumBerechtigungenEntsperrenAsync(
            Schliessmedium identmedium, bool neueWhSchliessmediumId, bool withRights, IBlueControlPrincipal principal)
        {
            // Starts at NichtGesperrt and rises to the highest block status among the kept
            // permissions. An empty result also returns this starting value.
            var identmediumSperrStatus = BerechtigungsSperrStatus.NichtGesperrt;

            // Aktor and its Tuerkomponente are loaded eagerly because the first loop reads
            // OnlineKomponente through them. ToList runs the query synchronously.
            var listBerechtigungen = EinzelschliessungDbSet.Where(p => p.SchliessmediumId == identmedium.Id).Include(ber => ber.Aktor).ThenInclude(aktor => aktor.Tuerkomponente).ToList();

            // This check runs before anything changes, so a throw here leaves every permission of
            // the medium untouched.
            if (listBerechtigungen.Any(b => b.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs)) //im Vorgängerschritt werden nur Sollstati gesetzt, daher is das nur ein Abfangen bei Timing-Problemen
                throw new SchliessmediumUnblockNotPossibleOpenBlock();

            // A permission that already waits to be unblocked means an unblock is under way, so a
            // second request is refused with a different exception type than the in-transit block
            // above.
            if (listBerechtigungen.Any(b => b.Sperrstatus is BerechtigungsSperrStatus.SollEntsperrtWerden))//im Vorgängerschritt werden nur Sollstati gesetzt, daher is das nur ein Abfangen bei Timing-Problemen
                throw new SchliessmediumUnblockNotPossible();

            // Collects the actor ids of the kept permissions. The HashSet drops duplicates before
            // the EMA lookup.
            var aktorenIds = new HashSet<long>();
            var listLocalOfflineIdentmediaLebendbuchung = new List<Einzelschliessung>();
            
            
            foreach (var ber in listBerechtigungen)
            {
                // On a general medium with Aufbuchung, a GHS permission that was only scheduled to
                // be blocked on an offline component is deleted outright instead of unblocked. Its
                // actor is never passed to the EMA lookup.
                if (identmedium != null && identmedium.General && identmedium.Aufbuchung && ber != null &&
                    ber.Berechtigungsart ==
                    BerechtigungsArtEinzelschliessung.BerechtigungGhs && ber.Sperrstatus ==
                    BerechtigungsSperrStatus.SollGesperrtWerden && ber.Aktor?.Tuerkomponente is { OnlineKomponente: false })
                {
                    listLocalOfflineIdentmediaLebendbuchung.Add(ber);
                    continue;
                }
                
                aktorenIds.Add(ber.AktorId);
            }
            
            if (listLocalOfflineIdentmediaLebendbuchung.Count > 0)
            {
                // The deleted rows also leave the in-memory list, so the second loop and the
                // returned DTOs never touch removed entities.
                listBerechtigungen.RemoveAll(listLocalOfflineIdentmediaLebendbuchung.Contains);
                EinzelschliessungDbSet.RemoveRange(listLocalOfflineIdentmediaLebendbuchung);
                // This save runs on its own before the other permissions change, so the deletion
                // stays stored even if a later step throws.
                await DbContext.SaveChangesAsync(ApiEnvironment.GetUser()).ConfigureAwait(false);
            }
            
            // If every permission was deleted or none existed, nothing is mapped, protocolled or
            // signalled.
            if (listBerechtigungen.Count < 1)
                return (new List<EinzelschliessungDTO>(), identmediumSperrStatus);
            
            var emaManager = ApiEnvironment.ResolveService<IAktorenManager>();
            var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            
            // The result is tested with Contains for each permission to choose which rule set
            // strips rights.
            var emaAktorenIds = await emaManager.GetEmaAktorIdsAsync(aktorenIds).ConfigureAwait(false);

            foreach (var ber in listBerechtigungen)
            {
                // A block that was only scheduled goes straight to NichtGesperrt, whatever the
                // component type.
                if (ber.Sperrstatus == BerechtigungsSperrStatus.SollGesperrtWerden)
                {
                    ber.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                }
                else if (ber.Sperrstatus == BerechtigungsSperrStatus.Gesperrt)
                {
                    // An active block is lifted at once for a new medium id or an online
                    // component. Otherwise it becomes SollEntsperrtWerden and stays pending, for
                    // example on an offline component with neueWhSchliessmediumId false. A missing
                    // component counts as offline.
                    if (neueWhSchliessmediumId || (tuerkomponentenManager.GetByAktorId(ber.AktorId)?.OnlineKomponente ?? false))
                    {
                        ber.Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt;
                    }
                    else
                    {
                        ber.Sperrstatus = BerechtigungsSperrStatus.SollEntsperrtWerden;
                    }
                    
                    // Without withRights, the unblocked permission keeps no right.
                    // KeineBerechtigung then makes removeRights false in both branches below, so
                    // its status stays unchanged.
                    if (!withRights)
                        ber.Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung;
                }

                // EMA actors may hold only EMA kinds or none, and other actors may hold no EMA
                // kind. A permission that breaks this rule loses its right.
                bool removeRights;
                if (emaAktorenIds.Contains(ber.AktorId))
                {
                    removeRights = ber.Berechtigungsart switch
                    {
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs => false,
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline => false,
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungVn => false,
                        BerechtigungsArtEinzelschliessung.KeineBerechtigung => false,
                        _ => true
                    };
                }
                else
                {
                    removeRights = ber.Berechtigungsart switch
                    {
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs => true,
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline => true,
                        BerechtigungsArtEinzelschliessung.EmaBerechtigungVn => true,
                        _ => false
                    };
                }

                if (removeRights)
                {
                    // The previous kind is kept in BerechtigungsartAlt. For media without
                    // Aufbuchung, the previous status is also kept in StatusAlt before the status
                    // is reopened.
                    ber.BerechtigungsartAlt = ber.Berechtigungsart;
                    ber.Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung;
                    if (!identmedium.Aufbuchung)
                    {
                        ber.StatusAlt = ber.Status;
                        ber.Status = BerechtigungsStatus.Offen;
                    }
                }
                else if (withRights)
                {
                    // Only permissions with a positive right are released. Negative locks, blocked
                    // kinds and KeineBerechtigung keep their status, and positive kinds are
                    // released only for media with Aufbuchung.
                    switch (ber.Berechtigungsart)
                    {
                        // Negativschließungen düfen herausgegeben und anerkannt werden.
                        case BerechtigungsArtEinzelschliessung.KeineBerechtigung:
                        case BerechtigungsArtEinzelschliessung.NegativschliessungVn:
                        case BerechtigungsArtEinzelschliessung.NegativschliessungOffLine:
                        case BerechtigungsArtEinzelschliessung.NegativschliessungOnLine:
                        case BerechtigungsArtEinzelschliessung.NegativschliessungGhs:
                        case BerechtigungsArtEinzelschliessung.Gesperrt:
                        case BerechtigungsArtEinzelschliessung.GesperrtGhs:
                        { }
                            break;
                        default:
                        {
                            if (identmedium.Aufbuchung)
                            {
                                ber.Status = BerechtigungsStatus.Freigegeben;
                            }
                        }
                            break;
                    }
                }

                // Every kept permission gets the same current UTC time from the injected time
                // provider.
                ber.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
                // All permissions of this call get the medium's AId plus one, so AId 7 gives
                // Aenderungsnummer 8 for each of them.
                ber.Aenderungsnummer = identmedium.AId + 1;

                // The comparison uses the enum's numeric order, so the returned state is the
                // highest-valued status left among the kept permissions.
                if (ber.Sperrstatus > identmediumSperrStatus)
                    identmediumSperrStatus = ber.Sperrstatus;
            }

            // UpdateRange marks every kept permission as modified, not only the ones whose values
            // changed.
            EinzelschliessungDbSet.UpdateRange(listBerechtigungen);

            await DbContext.SaveChangesAsync(ApiEnvironment.GetUser()).ConfigureAwait(false);

            // The DTOs are mapped after the save, so they carry the stored values. This same list
            // is protocolled and returned.
            var berechtDtoList = Mapper.Map<List<EinzelschliessungDTO>>(listBerechtigungen);

            await _berechtigungenProtokollWriter.WriteProtokollAsync(berechtDtoList, principal, AktionsTyp.Geaendert).ConfigureAwait(false);

            // The changes worker is signalled last, after the data and the protocol are written.
            await ApiEnvironment.ResolveService<blueControlAPI.Interface.Worker.IAenderungenWorker>().SendTransactionStatusChangedAsync();

            return (berechtDtoList, identmediumSperrStatus);
        }
        
        
        /// <summary>
        /// Completes the pending permissions of a medium once it has been written with all its
        /// permissions: single and group locks become Abgeschlossen, and pending, in-transit or
        /// failed lock or unlock requests become final, as when the medium is delivered.
        /// </summary>
        public async Task FinishPendingIdentmediumPermissionsAsync(long identmediumId, IBlueControlPrincipal principal)
        {
            // Selects single locks that are not completed, or whose block status is any scheduled,
            // in-transit or failed state. A completed lock with a final block status is left
            // alone.
            var einzelschliessungen = await EinzelschliessungDbSet
                .Where(b => b.SchliessmediumId == identmediumId
                            && (b.Status != BerechtigungsStatus.Abgeschlossen
                                || b.Sperrstatus == BerechtigungsSperrStatus.SollGesperrtWerden || b.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs
                                || b.Sperrstatus == BerechtigungsSperrStatus.SperrungFehler || b.Sperrstatus == BerechtigungsSperrStatus.SollEntsperrtWerden
                                || b.Sperrstatus == BerechtigungsSperrStatus.EntsperrungUnterwegs || b.Sperrstatus == BerechtigungsSperrStatus.EntsperrungFehler))
                .ToListAsync().ConfigureAwait(false);
            // Group locks are selected by status only.
            var gruppenschliessungen = await GruppenschliessungDbSet
                .Where(b => b.SchliessmediumId == identmediumId && b.Status != BerechtigungsStatus.Abgeschlossen)
                .ToListAsync().ConfigureAwait(false);

            // Both lists are handled through the shared Berechtigung base, so one loop sets the
            // final values for single and group locks.
            foreach (var berechtigung in einzelschliessungen.Cast<Berechtigung>().Concat(gruppenschliessungen))
            {
                berechtigung.Status = BerechtigungsStatus.Abgeschlossen;
                berechtigung.StatusAlt = null;
                // Lock-side states end in Gesperrt and unlock-side states end in NichtGesperrt, so
                // a failed block still counts as blocked. Any other state, such as Gesperrt, is
                // kept.
                berechtigung.Sperrstatus = berechtigung.Sperrstatus switch
                {
                    BerechtigungsSperrStatus.SollGesperrtWerden or BerechtigungsSperrStatus.SperrungUnterwegs or BerechtigungsSperrStatus.SperrungFehler => BerechtigungsSperrStatus.Gesperrt,
                    BerechtigungsSperrStatus.SollEntsperrtWerden or BerechtigungsSperrStatus.EntsperrungUnterwegs or BerechtigungsSperrStatus.EntsperrungFehler => BerechtigungsSperrStatus.NichtGesperrt,
                    var unveraendert => unveraendert
                };
                // Every selected row gets the current UTC time as its change time.
                berechtigung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            }

            // When both lists are empty the loop changed nothing, so the save and the protocols
            // are skipped.
            if (einzelschliessungen.Count == 0 && gruppenschliessungen.Count == 0)
                return;

            // Here the user for the save is resolved from the principal, whereas the other methods
            // take it from ApiEnvironment.
            await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal)).ConfigureAwait(false);
            // Single and group locks are protocolled separately after the save, each with its own
            // DTO type.
            await _berechtigungenProtokollWriter.WriteProtokollAsync(Mapper.Map<List<EinzelschliessungDTO>>(einzelschliessungen), principal, AktionsTyp.Geaendert).ConfigureAwait(false);
            await _berechtigungenProtokollWriter.WriteProtokollAsync(Mapper.Map<List<GruppenschliessungDTO>>(gruppenschliessungen), principal, AktionsTyp.Geaendert).ConfigureAwait(false);
        }


        /// <summary>
        /// Creates the single-lock permissions that blocked, non-defective general media are
        /// missing for the given door components.
        /// </summary>
        public async Task GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(List<Tuerkomponente> listTuerkomponenten)
        {
            // A null or empty list returns before any database query runs.
            if (listTuerkomponenten == null || listTuerkomponenten.Count <= 0)
                return;

            var generalmedien = await DbContext.Schliessmedien
                .Where(p => p.General == true && p.Gesperrt == true && p.Defekt != true)
                .ToListAsync().ConfigureAwait(false);
            // With no matching general medium, the worker is never resolved.
            if (generalmedien.Count == 0)
                return;

            var berechtigungenGeneralIdentmediumWorker = ApiEnvironment.ResolveService<blueControlAPI.Interface.Worker.Berechtigungen.IBerechtigungenGeneralIdentmediumWorker>();

            var listBerechtigungen = new List<Einzelschliessung>();
            foreach (var generalmedium in generalmedien)
            {
                var listAddBerechtigungen = new List<Einzelschliessung>();
                // The worker fills listAddBerechtigungen for each medium. A fresh list per call
                // keeps each medium's results apart until they are gathered.
                await berechtigungenGeneralIdentmediumWorker.ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(generalmedium.Id, true, listAddBerechtigungen, ApiEnvironment.GetUserPrincipal(), listTuerkomponenten).ConfigureAwait(false);
                listBerechtigungen.AddRange(listAddBerechtigungen);
            }

            if (listBerechtigungen.Count == 0)
                return;
            
            // UpdateRange attaches the gathered entities. EF Core treats entities with an unset
            // generated key as new, and here they are protocolled as Angelegt.
            EinzelschliessungDbSet.UpdateRange(listBerechtigungen);
            
            await DbContext.SaveChangesAsync(ApiEnvironment.GetUser()).ConfigureAwait(false);
            
            await _berechtigungenProtokollWriter.WriteProtokollAsync(Mapper.Map<List<EinzelschliessungDTO>>(listBerechtigungen), ApiEnvironment.GetUserPrincipal(), AktionsTyp.Angelegt).ConfigureAwait(false);

            await ApiEnvironment.ResolveService<blueControlAPI.Interface.Worker.IAenderungenWorker>().SendTransactionStatusChangedAsync();
        }


        /// <summary>
        /// Looks for a link with the same actor id and building-block id. Other fields of the
        /// argument are ignored.
        /// </summary>
        public bool BerechtigungVorhanden(AktorZuBerechtigungsgruppenbaustein checkBerechtigung)
        {
            return AktorZuBerechtigungsgruppenbausteinDbSet.Any(e => e.AktorId == checkBerechtigung.AktorId && e.BerechtigungsgruppenbausteinId == checkBerechtigung.BerechtigungsgruppenbausteinId);
        }
        
        
        /// <summary>
        /// Matches on actor id, group id and building-block id together.
        /// </summary>
        public bool BerechtigungVorhanden(AktorZuBerechtigungsgruppe checkBerechtigung)
        {
            return AktorZuBerechtigungsgruppeDbSet.Any(e => e.AktorId == checkBerechtigung.AktorId && e.BerechtigungsgruppeId == checkBerechtigung.BerechtigungsgruppeId && e.BerechtigungsgruppenbausteinId == checkBerechtigung.BerechtigungsgruppenbausteinId);
        }


        /// <summary>
        /// Matches on actor and medium only, so an existing single lock counts whatever its kind or
        /// status.
        /// </summary>
        public bool BerechtigungVorhanden(Einzelschliessung checkBerechtigung)
        {
            return EinzelschliessungDbSet.Any(e => e.AktorId == checkBerechtigung.AktorId && e.SchliessmediumId == checkBerechtigung.SchliessmediumId);
        }


        /// <summary>
        /// Returns the highest block status above NichtGesperrt among the medium's single locks.
        /// The nullable cast makes Max over no rows yield null instead of throwing, and
        /// GetValueOrDefault turns that null into the enum's zero value.
        /// </summary>
        public BerechtigungsSperrStatus ErmittleSchliessmediumSperrStatus(long schliessmediumId)
        {
            return EinzelschliessungDbSet
                .Where(p => p.SchliessmediumId == schliessmediumId && p.Sperrstatus > BerechtigungsSperrStatus.NichtGesperrt)
                .Max(berecht => (BerechtigungsSperrStatus?)berecht.Sperrstatus)
                .GetValueOrDefault();
        }
        
        
        /// <summary>
        /// Passes the call unchanged to HasTuerkomponenteBerechtigungenAsync.
        /// </summary>
        public Task<bool> TuerkomponenteHasBerechtigungAsync(long tuerkomponenteId)
        {
            return HasTuerkomponenteBerechtigungenAsync(tuerkomponenteId);
        }
        
        
        /// <summary>
        /// Only actors that hold a permission appear as keys, each mapped to true. An actor without
        /// one is absent, not false.
        /// </summary>
        public Task<Dictionary<long, bool>> TuerkomponenteAktorenHaveBerechtigungAsync(long tuerkomponenteId)
        {
            // The actors of the component that hold a single lock (as HasTuerkomponenteBerechtigungenAsync
            // counts them) or a group or building-block link; Union leaves each actor once.
            return GetTuerkomponentenEinzelschliessungen(tuerkomponenteId).Select(berecht => berecht.AktorId)
                .Union(AktorZuBerechtigungsgruppeQueryBase.Where(berecht => berecht.Aktor.TuerkomponenteId == tuerkomponenteId).Select(berecht => berecht.AktorId))
                .Union(AktorZuBerechtigungsgruppenbausteinQueryBase.Where(berecht => berecht.Aktor.TuerkomponenteId == tuerkomponenteId).Select(berecht => berecht.AktorId))
                .ToDictionaryAsync(aktorId => aktorId, _ => true);
        }
        
        
        /// <summary>
        /// Looks up the actor ids of the door component and passes them to the collection overload.
        /// A component with no actors stops there at the empty check.
        /// </summary>
        public async Task BerechtigungenEntfernenAsync(long tuerkomponenteId)
        {
            var aktorenIds = await ApiEnvironment.ResolveService<IAktorenManager>().EntityQueryBase.Where(aktor => aktor.TuerkomponenteId == tuerkomponenteId).Select(aktor => aktor.Id).ToListAsync().ConfigureAwait(false);
            await BerechtigungenEntfernenAsync(aktorenIds).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes offline-medium single locks and the group and building-block links of the given
        /// actors. VN-medium single locks are reset instead, and their rights are withdrawn through
        /// the transaction worker.
        /// </summary>
        public async Task BerechtigungenEntfernenAsync(ICollection<long> aktorIds)
        {
            if (aktorIds.Count < 1)
            {
                return;
            }
            
            // The tuple yields building-block links, group links and single locks of the actors,
            // in that order.
            var (aktorZuBerechtigungsgruppenbausteine, aktorZuBerechtigungsgruppen ,berechtigungen) = await GetAktorenBerechtigungenAsync(aktorIds).ConfigureAwait(false);

            var berechtDelList = new List<Einzelschliessung>();
            var berechtUpdateList = new List<Einzelschliessung>();

            foreach (var berechtigung in berechtigungen)
            {
                // Offline kinds are checked first, so a kind that both helpers accept is deleted.
                // A kind that neither helper accepts is left unchanged.
                if (BerechtigungsartHelper.IsBerechtigungForOfflineIdentmedium(berechtigung.Berechtigungsart))
                {
                    berechtDelList.Add(berechtigung);
                }
                else if (BerechtigungsartHelper.IsBerechtigungForVnIdentmedium(berechtigung.Berechtigungsart))
                {
                    // Each cleared field keeps its previous value in the matching Alt field,
                    // except the group and building-block ids, which are only set to null.
                    berechtigung.BerechtigungsartAlt = berechtigung.Berechtigungsart;
                    berechtigung.Berechtigungsart = BerechtigungsArtEinzelschliessung.KeineBerechtigung;
                    berechtigung.ZeitprofilBerechtIdAlt = berechtigung.ZeitprofilBerechtId;
                    berechtigung.ZeitprofilBerechtId = null;
                    berechtigung.StatusAlt = berechtigung.Status;
                    berechtigung.Status = BerechtigungsStatus.Offen;
                    berechtigung.BerechtigungsgruppeId = null;
                    berechtigung.BerechtigungsgruppenbausteinId = null;
                    berechtUpdateList.Add(berechtigung);
                }
            }

            if (aktorZuBerechtigungsgruppenbausteine.Count > 0 || aktorZuBerechtigungsgruppen.Count > 0 || berechtDelList.Count > 0) // Wenn sich was geändert hat, dann Datenbank updaten
            {
                // Transactions of the deleted locks are handled before RemoveRange. This branch
                // also runs when only links changed, and then it passes an empty list.
                await TransaktionenAuftrennenUndAbschliessen(berechtDelList).ConfigureAwait(false);

                DbContext.AktorZuBerechtigungsgruppenbausteinen.RemoveRange(aktorZuBerechtigungsgruppenbausteine);
                DbContext.AktorZuBerechtigungsgruppen.RemoveRange(aktorZuBerechtigungsgruppen);
                DbContext.Einzelschliessungen.RemoveRange(berechtDelList);

                await DbContext.SaveChangesAsync(ApiEnvironment.GetUser()).ConfigureAwait(false);
            }
            
            if (berechtUpdateList.Count > 0)
            {
                // This runs after the deletions are saved. The save here stores the transaction
                // step before UpdateRangeAsync is called with the reset permissions.
                await TransaktionenAuftrennenUndAbschliessen(berechtUpdateList).ConfigureAwait(false);
                await DbContext.SaveChangesAsync(ApiEnvironment.GetUser()).ConfigureAwait(false);

                await UpdateRangeAsync(berechtUpdateList, false, ApiEnvironment.GetUserPrincipal()).ConfigureAwait(false);
                var berechtigungenWorker = ApiEnvironment.ResolveService<blueControlAPI.Interface.Worker.Berechtigungen.IBerechtigungTransaktionWorker>();
                // After all saves, the reset permissions are handed to the worker as DTOs.
                await berechtigungenWorker.VnBerechtigungenFreigebenAsync(Mapper.Map<List<EinzelschliessungDTO>>(berechtUpdateList), false, false).ConfigureAwait(false);
            }
        }
    }
}
