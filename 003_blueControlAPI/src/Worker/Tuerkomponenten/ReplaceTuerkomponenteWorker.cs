/*
 * Replaces a door component with a spare, which is either a known depot component or a newly
 * connected unit read over the communication worker. Each path loads the components with their
 * actor lists, checks that the swap is allowed, and reports progress through the caller's
 * onProgressStep callback. Inside a database transaction it then copies configuration and
 * permissions onto the spare, marks the original as defect, saves both and commits, or rolls back
 * on any exception. The transparent path programs the connected unit immediately. The transactions
 * path only generates synchronisation transactions for the spare. The new-unit path maps the read
 * data to a fresh entity and initialises it.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Tuerkomponenten;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Worker.Tuerkomponenten
{
    public class ReplaceTuerkomponenteWorker(
        IApiEnvironment apiEnvironment,
        IAktorenManager aktorenManager,
        IBerechtigungenManager berechtigungenManager,
        ICommConnectionWorker commConnectionWorker,
        ICommTuerkomponentenWorker commTuerkomponentenWorker,
        IFirmwareupdatesManager firmwareupdatesManager,
        TimeProvider timeProvider,
        ITuerkomponentenManager tuerkomponentenManager)
        : TuerkomponentenWorker(apiEnvironment, commConnectionWorker, commTuerkomponentenWorker, firmwareupdatesManager)
        , IReplaceTuerkomponenteWorker
    {
        #region Fields

        /// <summary>
        /// The injected managers are kept under worker names and shared by all paths; aktorenWorker
        /// loads and saves actor lists, tuerkomponentenWorker loads, saves, programs and
        /// initialises components.
        /// </summary>
        private readonly IAktorenManager aktorenWorker = aktorenManager;
        private readonly IBerechtigungenManager berechtigungenWorker = berechtigungenManager;
        /// <summary>
        /// Used here only to stamp EreignisseAusChange in CopyTuerkomponenteConfigurationValues, so
        /// tests can supply a fixed clock.
        /// </summary>
        private readonly TimeProvider timeProvider = timeProvider;
        private readonly ITuerkomponentenManager tuerkomponentenWorker = tuerkomponentenManager;

        #endregion

        #region interface

        /// <summary>
        /// Returns the id of the component now in service: the known depot component's id when the
        /// connected unit's LanbeNex is already stored, otherwise the id created by initialising
        /// the new unit.
        /// </summary>
        public async Task<long> ReplaceDefectWithConnectedComponentAsync(
            long tuerkomponenteId,
            Func<ProgressStep, Task> onProgressStep)
        {
            var originalTuerkomponente = await GetTuerkomponenteWithAktorListByIdAsync(tuerkomponenteId);
            // The original must be flagged defect, must not be online or an Offlineleser, and must
            // not be a service component; otherwise this throws before any hardware is read.
            ValidateIfReplacementOfDefectComponentIsPossible(originalTuerkomponente);

            var progressStep = new ProgressStep(
                TotalSteps: 1,
                CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.angeschlosseneTuerkomponenteUeberpruefen));
            await SendProgressAsync(progressStep, onProgressStep);

            Benutzer benutzer = ApiEnvironment.GetUser();
            string userSessionId = ApiEnvironment.GetUserSessionId();
            // Reads the unit currently attached for the user's session; its LanbeNex decides which
            // of the two replacement paths follows.
            CommTuerkomponenteDTO connectedComponent = await CommTuerkomponentenWorker.ReadComponentAsync(benutzer, userSessionId);
            // A null result means the unit is unknown, so it will be created as a new component
            // rather than taken from the depot.
            Tuerkomponente? connectedKnownTuerkomponente = await tuerkomponentenWorker.GetByLanbeNexAsync(connectedComponent.LanbeNex);
            // Checks both cases in one place: capabilities always have to match, a new unit's
            // LanbeNex has to be unused, and a known unit has to be a usable depot spare.
            await ValidateIfReplacementWithConnectedComponentIsPossibleAsync(originalTuerkomponente, connectedComponent, connectedKnownTuerkomponente);

            if (connectedKnownTuerkomponente != null)
            {
                // Passing the already read DTO lets the private overload skip a second hardware
                // read through its ??= assignment.
                await ReplaceWithDepotComponentTransparentAsync(
                    tuerkomponenteId,
                    connectedKnownTuerkomponente.Id,
                    connectedComponent,
                    onProgressStep);

                return connectedKnownTuerkomponente.Id;
            }

            return await ReplaceDefectWithNewConnectedComponentAsync(
                originalTuerkomponente,
                benutzer,
                userSessionId,
                connectedComponent,
                onProgressStep);
        }

        /// <summary>
        /// Never talks to the hardware: the spare takes over configuration, permissions and door in
        /// the database, and the generated synchronisation transactions carry the data to the
        /// device later.
        /// </summary>
        public async Task ReplaceWithDepotComponentViaTransactionsAsync(
            long tuerkomponenteIdToReplace,
            long depotTuerkomponenteId,
            Func<ProgressStep, Task> onProgressStep)
        {
            var originalTuerkomponente = await GetTuerkomponenteWithAktorListByIdAsync(tuerkomponenteIdToReplace);
            var depotTuerkomponente = await GetTuerkomponenteWithAktorListByIdAsync(depotTuerkomponenteId);
            ValidateIfReplacementWithDepotTuerkomponenteIsPossible(originalTuerkomponente, depotTuerkomponente);
            // This path cannot update firmware, so a spare whose stored firmware triplet is lower
            // than the original's is refused up front.
            ValidateIfReplacementWithDepotTuerkomponenteViaTransactionsIsPossible(originalTuerkomponente, depotTuerkomponente);
            // When this yields null, commit, rollback and dispose are all skipped here, so the
            // work runs in whatever transaction is already active.
            IDbContextTransaction? transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);
            try
            {
                // Two steps in total: step 0 covers taking over the configuration, and step 1
                // covers creating the transactions.
                var progressStep = new ProgressStep(
                    TotalSteps: 2,
                    CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.KonfigurationUebernehmen));
                await SendProgressAsync(progressStep, onProgressStep);

                await TransferTuerkomponenteConfigurationAndBerechtigungenAndTuerzuordnungAsync(originalTuerkomponente, depotTuerkomponente);

                progressStep.ClearSubProgressAdvancingProgressBy(
                    steps: 1,
                    message: ApiEnvironment.Loc[L10n.TransaktionenErzeugen]);
                await SendProgressAsync(progressStep, onProgressStep);

                // Permission and parameter (time-profile) transactions are generated for the
                // spare, which will receive them later.
                await tuerkomponentenWorker.TuerkomponenteSynchronisierenAsync(
                    id: depotTuerkomponente.Id,
                    mitParameter: true,
                    mitMitarbeiterdaten: true,
                    mitInit: false,
                    mitDatenLesen: false);

                // Must run after the transfer, because the transfer copies the original's Depot
                // flag and TuerId onto the spare; marking first would hand the spare Depot true
                // and no door.
                MarkTuerkomponenteAsDefect(originalTuerkomponente);
                // Both entities are saved in one call, so the spare's new settings and the
                // original's defect state are written together.
                await tuerkomponentenWorker.UpdateRangeAsync(
                    entityList: [depotTuerkomponente, originalTuerkomponente],
                    specialFlag: false,
                    principal: ApiEnvironment.GetUserPrincipal());
                // Actor rows are saved separately, because copying the configuration can change
                // KonfigurationCbNr on the spare's first two actors.
                if (depotTuerkomponente.AktorenList != null)
                {
                    await aktorenWorker.UpdateRangeAsync(
                        entityList: depotTuerkomponente.AktorenList,
                        specialFlag: false,
                        principal: ApiEnvironment.GetUserPrincipal());
                }

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }

                progressStep.SetFinishedWithMessage(ApiEnvironment.Loc[L10n.abgeschlossen]);
                await SendProgressAsync(progressStep, onProgressStep);
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                // The exception is handled centrally and then rethrown with throw; so the caller
                // still sees the original stack trace after the rollback.
                ExceptionHandler.HandleException(ex);
                // ReSharper disable once PossibleIntendedRethrow
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Passes null for the connected component, so the private overload reads the attached unit
        /// itself before it checks the LanbeNex.
        /// </summary>
        public async Task ReplaceWithDepotComponentTransparentAsync(
            long tuerkomponenteIdToReplace,
            long depotTuerkomponenteId,
            Func<ProgressStep, Task> onProgressStep)
        {
            await ReplaceWithDepotComponentTransparentAsync(
                tuerkomponenteIdToReplace,
                depotTuerkomponenteId,
                null,
                onProgressStep);
        }

        #endregion

        #region private

        /// <summary>
        /// Programs the attached spare with the original's data. Validation, the hardware read, the
        /// LanbeNex check and the firmware check all happen before the database transaction opens,
        /// so a failure there changes nothing in the database.
        /// </summary>
        private async Task ReplaceWithDepotComponentTransparentAsync(
            long tuerkomponenteIdToReplace,
            long depotTuerkomponenteId,
            CommTuerkomponenteDTO? connectedComponent,
            Func<ProgressStep, Task> onProgressStep)
        {
            var originalTuerkomponente = await GetTuerkomponenteWithAktorListByIdAsync(tuerkomponenteIdToReplace);
            var depotTuerkomponente = await GetTuerkomponenteWithAktorListByIdAsync(depotTuerkomponenteId);
            ValidateIfReplacementWithDepotTuerkomponenteIsPossible(originalTuerkomponente, depotTuerkomponente);

            // Ten steps, traced through the advances below: 0 for the check, +1 to 1 for the
            // firmware, +3 to 4 for the configuration, +1 to 5 for programming, +4 to 9, and the
            // last step goes to closing the transactions.
            var progressStep = new ProgressStep(
                TotalSteps: 10,
                CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.angeschlosseneTuerkomponenteUeberpruefen));
            await SendProgressAsync(progressStep, onProgressStep);

            Benutzer benutzer = ApiEnvironment.GetUser();
            string userSessionId = ApiEnvironment.GetUserSessionId();
            connectedComponent ??= await CommTuerkomponentenWorker.ReadComponentAsync(benutzer, userSessionId);
            // The unit on the wire must be the chosen spare, matched by LanbeNex, or nothing is
            // changed.
            if (connectedComponent.LanbeNex != depotTuerkomponente.LanbeNex)
            {
                throw new CommWrongDoorConnected();
            }

            progressStep.ClearSubProgressAdvancingProgressBy(
                steps: 1,
                message: ApiEnvironment.Loc[L10n.FirmwareversionUeberpruefen]);
            await SendProgressAsync(progressStep, onProgressStep);

            // The original's firmware triplet is the minimum the connected unit must reach; the
            // triplets are comparable, as the < in the transaction path's check shows.
            var originalVersion = originalTuerkomponente.As<ITuerkomponenteVersionInfos>().GetFirmwareversionTriplet();
            await EnsureMinimumFirmwareversionOfConnectedComponentAsync(
                connectedComponent: connectedComponent,
                minimumFirmwareversion: originalVersion,
                benutzer: benutzer,
                userSessionId: userSessionId,
                progressStep: progressStep,
                totalSteps: 3,
                onProgressStep: onProgressStep);

            IDbContextTransaction? transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);
            try
            {
                progressStep.ClearSubProgressAdvancingProgressBy(
                    steps: 3,
                    message: ApiEnvironment.Loc[L10n.KonfigurationUebernehmen]);
                await SendProgressAsync(progressStep, onProgressStep);

                await TransferTuerkomponenteConfigurationAndBerechtigungenAndTuerzuordnungAsync(originalTuerkomponente, depotTuerkomponente);

                progressStep.ClearSubProgressAdvancingProgressBy(
                    steps: 1,
                    message: ApiEnvironment.Loc[L10n.TuerkomponenteProgrammieren]);
                await SendProgressAsync(progressStep, onProgressStep);
                // Init parameters come from the spare's own record, while the programming data
                // below comes from the original.
                ICommTuerkomponentenWorker.ComponentInitParameters initParameters = await tuerkomponentenWorker.GetWhCommComponentInitParametersAsync(depotTuerkomponente);
                // The programming uses the original component's data together with the connected
                // unit's LanbeNex and the spare's init parameters.
                var batterietypId = await TuerkomponenteProgrammierenAsync(benutzer, userSessionId, originalTuerkomponente, connectedComponent.LanbeNex, initParameters, progressStep, 4, onProgressStep);
                // Programming may report a battery type; when it does, the value is written into
                // both the DTO and the spare so that saving the spare stores it.
                if (batterietypId.HasValue)
                {
                    connectedComponent.BatterietypId = batterietypId;
                    depotTuerkomponente.BatterietypId = batterietypId.Value;
                }

                // Moves past the four programming sub-steps without a new message before saving
                // begins.
                progressStep.ClearSubProgressAdvancingProgressBy(4, null);
                await SendProgressAsync(progressStep, onProgressStep);

                // Same ordering rule as in the transactions path: the spare already holds the
                // original's door and Depot flag at this point, so the original can now be moved
                // to the depot as defect.
                MarkTuerkomponenteAsDefect(originalTuerkomponente);
                await tuerkomponentenWorker.UpdateRangeAsync(
                    entityList: [depotTuerkomponente, originalTuerkomponente],
                    specialFlag: false,
                    principal: ApiEnvironment.GetUserPrincipal());
                if (depotTuerkomponente.AktorenList != null)
                {
                    await aktorenWorker.UpdateRangeAsync(
                        entityList: depotTuerkomponente.AktorenList,
                        specialFlag: false,
                        principal: ApiEnvironment.GetUserPrincipal());
                }

                // Runs inside the database transaction and after saving, so a failure while
                // closing the component transactions also rolls back the saved swap, provided this
                // method opened the transaction.
                await TuerkomponentenTransaktionenAbschliessenAsync(
                    tuerkomponente: depotTuerkomponente,
                    progressStep: progressStep,
                    totalSteps: 1,
                    onProgressStep: onProgressStep);

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }

                progressStep.SetFinishedWithMessage(ApiEnvironment.Loc[L10n.abgeschlossen]);
                await SendProgressAsync(progressStep, onProgressStep);
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(ex);
                // ReSharper disable once PossibleIntendedRethrow
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// Throws ObjectNotFound for an unknown id. Actors are loaded only when AktorenList is
        /// null, so an empty list already present is kept, and the copy logic then treats the
        /// component as having no actors.
        /// </summary>
        private async Task<Tuerkomponente> GetTuerkomponenteWithAktorListByIdAsync(long tuerkomponenteId)
        {
            var tuerkomponente = await tuerkomponentenWorker.GetByIdAsync(tuerkomponenteId) ?? throw new ObjectNotFound();
            tuerkomponente.AktorenList ??= await aktorenWorker.GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id);
            return tuerkomponente;
        }

        /// <summary>
        /// Checks in order: not defect, online or Offlineleser, service component. A null Defekt
        /// counts as not defect, and a null Bauform is compared as the enum's default value.
        /// </summary>
        internal void ValidateIfReplacementOfDefectComponentIsPossible(Tuerkomponente originalTuerkomponente)
        {
            if (originalTuerkomponente.Defekt != true)
            {
                throw new TuerkomponenteIsNotDefect();
            }

            if (originalTuerkomponente.OnlineKomponente ||
                originalTuerkomponente.Bauform.GetValueOrDefault() == Bauformen.Offlineleser)
            {
                throw new TuerkomponenteCannotBeReplaced(
                    TuerkomponenteDTO.BauformUebersetzen(originalTuerkomponente.Bauform, ApiEnvironment.Loc), null);
            }

            if (originalTuerkomponente.ServiceTuerkomponenteId != null)
            {
                throw new TuerkomponenteIsServiceTuerkomponente();
            }
        }

        /// <summary>
        /// Nullable capability flags on the stored original are treated as false; for example, an
        /// original MitDauerfreigabe of null matches a connected unit reporting false.
        /// MitFreierSchrankwahl is compared directly.
        /// </summary>
        internal async Task ValidateIfReplacementWithConnectedComponentIsPossibleAsync(
            Tuerkomponente originalTuerkomponente,
            CommTuerkomponenteDTO connectedComponent,
            Tuerkomponente? connectedKnownTuerkomponente)
        {
            if (connectedComponent.Servicekomponente)
            {
                throw new TuerkomponenteIsServiceTuerkomponente();
            }

            if (connectedComponent.Bauform != originalTuerkomponente.Bauform)
            {
                throw new TuerkomponenteBauformMismatch(
                    TuerkomponenteDTO.BauformUebersetzen(connectedComponent.Bauform, ApiEnvironment.Loc),
                    TuerkomponenteDTO.BauformUebersetzen(originalTuerkomponente.Bauform, ApiEnvironment.Loc));
            }

            if (connectedComponent.MitDauerfreigabe != (originalTuerkomponente.MitDauerfreigabe ?? false) ||
                connectedComponent.MitPraesenzberechtigung != (originalTuerkomponente.MitPraesenzberechtigung ?? false) ||
                connectedComponent.EmaKomponente != (originalTuerkomponente.EmaKomponente ?? false) ||
                connectedComponent.MitFreierSchrankwahl != originalTuerkomponente.MitFreierSchrankwahl)
            {
                throw new TuerkomponenteReplacementCapabilitiesMismatch();
            }

            if (connectedKnownTuerkomponente == null)
            {
                // A new unit's LanbeNex must be unused, both as a component and as the original of a
                // service component.
                if (await ApiEnvironment.DbContext.ServiceTuerkomponenten.AnyAsync(tk => tk.Original.LanbeNex == connectedComponent.LanbeNex) ||
                    await ApiEnvironment.DbContext.Tuerkomponenten.AnyAsync(tk => tk.LanbeNex == connectedComponent.LanbeNex))
                {
                    throw new TuerkomponenteAlreadyExists();
                }
            }
            else
            {
                // A known unit gets the same checks as a depot spare in
                // ValidateIfReplacementWithDepotTuerkomponenteIsPossible: not itself, in the
                // depot, not defect, not a service component, same Bauform and same capabilities.
                if (originalTuerkomponente.Id == connectedKnownTuerkomponente.Id)
                {
                    throw new TuerkomponenteCannotBeReplacedByItself();
                }

                if (!connectedKnownTuerkomponente.Depot)
                {
                    throw new TuerkomponenteIsNotInDepot();
                }

                if (connectedKnownTuerkomponente.Defekt == true)
                {
                    throw new TuerkomponenteIsDefect();
                }

                if (connectedKnownTuerkomponente.ServiceTuerkomponenteId != null)
                {
                    throw new TuerkomponenteIsServiceTuerkomponente();
                }

                if (connectedKnownTuerkomponente.Bauform != originalTuerkomponente.Bauform)
                {
                    throw new TuerkomponenteBauformMismatch(
                        TuerkomponenteDTO.BauformUebersetzen(connectedComponent.Bauform, ApiEnvironment.Loc),
                        TuerkomponenteDTO.BauformUebersetzen(originalTuerkomponente.Bauform, ApiEnvironment.Loc));
                }

                if ((connectedKnownTuerkomponente.MitDauerfreigabe ?? false) != (originalTuerkomponente.MitDauerfreigabe ?? false) ||
                    (connectedKnownTuerkomponente.MitPraesenzberechtigung ?? false) != (originalTuerkomponente.MitPraesenzberechtigung ?? false) ||
                    (connectedKnownTuerkomponente.EmaKomponente ?? false) != (originalTuerkomponente.EmaKomponente ?? false) ||
                    connectedKnownTuerkomponente.MitFreierSchrankwahl != originalTuerkomponente.MitFreierSchrankwahl)
                {
                    throw new TuerkomponenteReplacementCapabilitiesMismatch();
                }
            }
        }

        /// <summary>
        /// Unlike the defect path, this does not require the original to be flagged defect. It
        /// checks the original first (self, type, service) and then the spare (depot, defect,
        /// service, Bauform, capabilities), throwing the first mismatch found.
        /// </summary>
        internal void ValidateIfReplacementWithDepotTuerkomponenteIsPossible(
            Tuerkomponente originalTuerkomponente,
            Tuerkomponente depotTuerkomponente)
        {
            if (originalTuerkomponente.Id == depotTuerkomponente.Id)
            {
                throw new TuerkomponenteCannotBeReplacedByItself();
            }

            if (originalTuerkomponente.OnlineKomponente ||
                originalTuerkomponente.Bauform.GetValueOrDefault() == Bauformen.Offlineleser)
            {
                throw new TuerkomponenteCannotBeReplacedByDepotTuerkomponente(
                    TuerkomponenteDTO.BauformUebersetzen(originalTuerkomponente.Bauform, ApiEnvironment.Loc), null);
            }
            if (originalTuerkomponente.ServiceTuerkomponenteId != null)
            {
                throw new TuerkomponenteIsServiceTuerkomponente();
            }

            if (!depotTuerkomponente.Depot)
            {
                throw new TuerkomponenteIsNotInDepot();
            }

            if (depotTuerkomponente.Defekt == true)
            {
                throw new TuerkomponenteIsDefect();
            }

            if (depotTuerkomponente.ServiceTuerkomponenteId != null)
            {
                throw new TuerkomponenteIsServiceTuerkomponente();
            }

            if (originalTuerkomponente.Bauform != depotTuerkomponente.Bauform)
            {
                throw new TuerkomponenteBauformMismatch(
                    TuerkomponenteDTO.BauformUebersetzen(depotTuerkomponente.Bauform, ApiEnvironment.Loc),
                    TuerkomponenteDTO.BauformUebersetzen(originalTuerkomponente.Bauform, ApiEnvironment.Loc));
            }

            if ((depotTuerkomponente.MitDauerfreigabe ?? false) != (originalTuerkomponente.MitDauerfreigabe ?? false) ||
                (depotTuerkomponente.MitPraesenzberechtigung ?? false) != (originalTuerkomponente.MitPraesenzberechtigung ?? false) ||
                (depotTuerkomponente.EmaKomponente ?? false) != (originalTuerkomponente.EmaKomponente ?? false) ||
                depotTuerkomponente.MitFreierSchrankwahl != originalTuerkomponente.MitFreierSchrankwahl)
            {
                throw new TuerkomponenteReplacementCapabilitiesMismatch();
            }
        }

        /// <summary>
        /// Equal versions pass; only a spare with a strictly lower triplet is refused, and both
        /// versions are formatted into the exception.
        /// </summary>
        internal static void ValidateIfReplacementWithDepotTuerkomponenteViaTransactionsIsPossible(
            Tuerkomponente originalTuerkomponente,
            Tuerkomponente depotTuerkomponente)
        {
            var originalVersion = originalTuerkomponente.As<ITuerkomponenteVersionInfos>().GetFirmwareversionTriplet();
            var depotVersion = depotTuerkomponente.As<ITuerkomponenteVersionInfos>().GetFirmwareversionTriplet();
            if (depotVersion < originalVersion)
            {
                throw new TuerkomponenteFirmwareTooOld($"{depotVersion}", $"{originalVersion}");
            }
        }

        /// <summary>
        /// Creates and initialises a component record for an unknown attached unit. The count
        /// starts at step 1 of 10 because the caller has already reported the connection check.
        /// </summary>
        private async Task<long> ReplaceDefectWithNewConnectedComponentAsync(
            Tuerkomponente originalTuerkomponente,
            Benutzer benutzer,
            string userSessionId,
            CommTuerkomponenteDTO connectedComponent,
            Func<ProgressStep, Task> onProgressStep)
        {
            var progressStep = new ProgressStep(
                TotalSteps: 10,
                CurrentStep: 1,
                Message: ApiEnvironment.Loc.ValueForKey(L10n.FirmwareversionUeberpruefen));
            await SendProgressAsync(progressStep, onProgressStep);

            var originalVersion = originalTuerkomponente.As<ITuerkomponenteVersionInfos>().GetFirmwareversionTriplet();
            await EnsureMinimumFirmwareversionOfConnectedComponentAsync(
                connectedComponent: connectedComponent,
                minimumFirmwareversion: originalVersion,
                benutzer: benutzer,
                userSessionId: userSessionId,
                progressStep: progressStep,
                totalSteps: 3,
                onProgressStep: onProgressStep);

            IDbContextTransaction? transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(true);
            try
            {
                progressStep.ClearSubProgressAdvancingProgressBy(
                    steps: 3,
                    message: ApiEnvironment.Loc[L10n.KonfigurationUebernehmen]);
                await SendProgressAsync(progressStep, onProgressStep);

                // The new entity is built from the read hardware data, so its actor list is
                // whatever the mapping produces; that decides whether Freigabezeit2 and the actor
                // configurations are copied.
                var connectedComponentAsTuerkomponente = ApiEnvironment.Mapper.Map<Tuerkomponente>(connectedComponent);
                CopyTuerkomponenteConfigurationValues(originalTuerkomponente, connectedComponentAsTuerkomponente);
                // Firmware update availability is set on the new entity before it is initialised,
                // so the stored record starts with that state.
                await FirmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(connectedComponentAsTuerkomponente);

                progressStep.ClearSubProgressAdvancingProgressBy(
                    steps: 1,
                    message: ApiEnvironment.Loc[L10n.TuerkomponenteProgrammieren]);
                await SendProgressAsync(progressStep, onProgressStep);

                // The new component is initialised with the original's permissions copied onto
                // it.
                long newTuerkomponenteId = await tuerkomponentenWorker.TuerkomponenteInitialisierenAsync(
                    tuerkomponente: connectedComponentAsTuerkomponente,
                    principal: ApiEnvironment.GetUserPrincipal(),
                    deletePermissionsOfExistingTuerkomponente: true,
                    copyPermissionsFromTuerkomponenteId: originalTuerkomponente.Id,
                    onProgressStep: async (progress) =>
                    {
                        // Skips a report that repeats the sub-step already recorded, so the same
                        // percentage is not sent twice.
                        if (progress.CurrentStep == progressStep.CurrentSubStep && progress.TotalSteps == progressStep.TotalSubSteps)
                        {
                            // this step was already been reported
                            return;
                        }
                        // Replaces the captured local with a new record, so the
                        // SetFinishedWithMessage call after initialisation works on the latest
                        // copy holding the last sub-progress.
                        progressStep = progressStep with
                        {
                            TotalSubSteps = progress.TotalSteps,
                            CurrentSubStep = progress.CurrentStep,
                            Message = progress.Message,
                        };
                        // The initialisation's own sub-steps are scaled into the remaining five
                        // main steps (5 through 10) of the overall bar.
                        ProgressStep subPrograveStep = progressStep.CopyWithSubProgressScaledIntoTotal(5);
                        if (subPrograveStep.CurrentStep < subPrograveStep.TotalSteps)
                        {
                            // we do not send the last step 100% because it will be the same as the final progress step afterwards.
                            await SendProgressAsync(subPrograveStep, onProgressStep);
                        }
                    });

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }

                progressStep.SetFinishedWithMessage(ApiEnvironment.Loc[L10n.abgeschlossen]);
                await SendProgressAsync(progressStep, onProgressStep);
                return newTuerkomponenteId;
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(ex);
                // ReSharper disable once PossibleIntendedRethrow
                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    await transaction.DisposeAsync();
                }
            }
        }

        /// <summary>
        /// The destination's own permissions are removed first, so only the source's rights remain
        /// after the copy. The destination also takes over the source's Depot flag and door, and
        /// the rights copy is done with transparentSchreiben false.
        /// </summary>
        private async Task TransferTuerkomponenteConfigurationAndBerechtigungenAndTuerzuordnungAsync(Tuerkomponente source, Tuerkomponente destination)
        {
            await berechtigungenWorker.BerechtigungenEntfernenAsync(destination.Id);

            CopyTuerkomponenteConfigurationValues(source, destination);

            destination.Depot = source.Depot;
            destination.TuerId = source.TuerId;

            await tuerkomponentenWorker.TuerkomponenteRechteKopierenAsync(
                tuerkomponenteQuelle: source,
                tuerkomponenteZiel: destination,
                transparentSchreiben: false);
        }

        /// <summary>
        /// Copies operating settings only. LanbeNex, Bauform, the capability flags, Defekt and
        /// battery type are left alone; capabilities are already required to be equal by the
        /// validation.
        /// </summary>
        internal void CopyTuerkomponenteConfigurationValues(Tuerkomponente source, Tuerkomponente destination)
        {
            destination.Betriebsart = source.Betriebsart;
            destination.ArtDauerfreigabeCbNr = source.ArtDauerfreigabeCbNr;
            destination.DfgPraesenzAbsenzzeit = source.DfgPraesenzAbsenzzeit;
            destination.DfgPraesenzNachlaufzeit = source.DfgPraesenzNachlaufzeit;
            destination.DfgPraesenzSignalAktiv = source.DfgPraesenzSignalAktiv;
            destination.DfgPraesenzSignalInterval = source.DfgPraesenzSignalInterval;
            destination.DfgRelativeAbschaltzeit = source.DfgRelativeAbschaltzeit;
            destination.ZeitprofildauerfreigabeId = source.ZeitprofildauerfreigabeId;
            destination.DfgKalenderId = source.DfgKalenderId;
            destination.Praesenzzeit = source.Praesenzzeit;

            destination.EmaPegelBeiAlarmCbNr = source.EmaPegelBeiAlarmCbNr;
            destination.EmaPegelWennScharfgeschaltetCbNr = source.EmaPegelWennScharfgeschaltetCbNr;
            destination.EmaPegelWennScharfschaltbereitCbNr = source.EmaPegelWennScharfschaltbereitCbNr;
            destination.EmaPulslaengeMs = source.EmaPulslaengeMs;
            destination.EmaUmschaltmodusCbNr = source.EmaUmschaltmodusCbNr;
            destination.EmaUmschaltungPraesenzzeitMs = source.EmaUmschaltungPraesenzzeitMs;
            destination.EmaUmschaltzeitMs = source.EmaUmschaltzeitMs;
            destination.DisableGueltigBis = source.DisableGueltigBis;
            destination.DisableGueltigBisFuerPoweradapterschliessung = source.DisableGueltigBisFuerPoweradapterschliessung;
            destination.Freigabezeit = source.Freigabezeit;
            destination.Intervallereignisse = source.Intervallereignisse;
            destination.Maxoffenzeit = source.Maxoffenzeit;
            destination.Sperrwiederholzeit = source.Sperrwiederholzeit;
            destination.TuerOffenzeit = source.TuerOffenzeit;
            destination.UseKeyUnlockTime = source.UseKeyUnlockTime;
            // Needs at least two actors on both sides; for example, a source with 2 actors and a
            // destination with 1 leaves the destination's Freigabezeit2 unchanged.
            if (source.AktorenList is { Count: > 1 } && destination.AktorenList is { Count: > 1 })
            {
                // only set, if both components support this parameter
                destination.Freigabezeit2 = source.Freigabezeit2;
            }
            destination.Hotelversion = source.Hotelversion;
            // The change time is stamped in UTC only when the value actually differs, so copying
            // an equal value keeps the destination's earlier timestamp.
            if (destination.EreignisseAus != source.EreignisseAus)
            {
                destination.EreignisseAus = source.EreignisseAus;
                destination.EreignisseAusChange = timeProvider.GetUtcNow().UtcDateTime;
            }
            destination.EreignisseBuchungBerechtigt = source.EreignisseBuchungBerechtigt;
            destination.EreignisseBuchungUnberechtigt = source.EreignisseBuchungUnberechtigt;
            destination.EreignisseSystem = source.EreignisseSystem;
            destination.EreignisseTransport = source.EreignisseTransport;
            destination.EreignisseUeberwachung = source.EreignisseUeberwachung;
            destination.ReadEventsPollingDelayMilliseconds = source.ReadEventsPollingDelayMilliseconds;
            destination.FreieSchrankwahlAutoOpenOrLockFixedTime = source.FreieSchrankwahlAutoOpenOrLockFixedTime;
            destination.FreieSchrankwahlAutoOpenOrLockRelativeMinutes = source.FreieSchrankwahlAutoOpenOrLockRelativeMinutes;
            destination.FreieSchrankwahlDisplayIntervalSeconds = source.FreieSchrankwahlDisplayIntervalSeconds;
            destination.FreieSchrankwahlDisplayMode = source.FreieSchrankwahlDisplayMode;
            destination.FreieSchrankwahlDisplayStartTime = source.FreieSchrankwahlDisplayStartTime;
            destination.FreieSchrankwahlDisplayStopTime = source.FreieSchrankwahlDisplayStopTime;
            destination.FreieSchrankwahlModeCbNr = source.FreieSchrankwahlModeCbNr;
            // Actor configuration is copied by position for the first two actors only; any further
            // actors on the destination keep their values.
            if (source.AktorenList is { Count: > 0 } && destination.AktorenList is { Count: > 0 })
            {
                if (source.AktorenList[0].KonfigurationCbNr != destination.AktorenList[0].KonfigurationCbNr)
                {
                    destination.AktorenList[0].KonfigurationCbNr = source.AktorenList[0].KonfigurationCbNr;
                }
            }
            if (source.AktorenList is { Count: > 1 } && destination.AktorenList is { Count: > 1 })
            {
                if (source.AktorenList[1].KonfigurationCbNr != destination.AktorenList[1].KonfigurationCbNr)
                {
                    destination.AktorenList[1].KonfigurationCbNr = source.AktorenList[1].KonfigurationCbNr;
                }
            }
        }

        /// <summary>
        /// Moves the component to the depot as defect and frees its door. Both callers run this
        /// after the transfer, so the spare has already taken over TuerId.
        /// </summary>
        internal static void MarkTuerkomponenteAsDefect(Tuerkomponente tuerkomponente)
        {
            tuerkomponente.Defekt = true;
            tuerkomponente.Depot = true;
            tuerkomponente.TuerId = null;
        }

        #endregion
    }
}
