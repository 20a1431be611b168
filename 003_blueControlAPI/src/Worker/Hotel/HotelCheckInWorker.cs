/*
 * Issues hotel room cards for guests: inputs and existing authorizations are turned into a
 * CheckInContext, and then a card is read at a reader and given that context. CheckInAsync builds
 * a new context from the given doors and areas. CheckInAdditionalIdentmediumAsync and
 * ReplaceIdentmediumAsync rebuild the context from the room's current valid hotel authorizations.
 * All three hand the context to CheckInIdentmediumAsync as the callback of
 * ConnectionProvider.UseIdentmediumConnectionAsync, which saves the card and its authorizations in
 * a transaction and then writes master data to the card. One ProgressStep object with three steps
 * is passed down and advanced on the way.
 */
using System.Runtime.ExceptionServices;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.PersonDTO;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Worker.Gast;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Worker.Hotel;

/// <summary>
/// Worker class used for hotel identmedia actions.
/// </summary>
internal sealed class HotelCheckInWorker : WriteIdentmediumInSessionBaseWorker, IHotelCheckInWorker
{
    /// <summary>
    /// Resolved once in the constructor and used to look up the hotel door actuators for the
    /// requested door IDs.
    /// </summary>
    private readonly IAktorenManager _aktorenManager;
    /// <summary>
    /// Supplies the standard and extra hotel areas for a new check-in, and the base query for
    /// rebuilding the areas of an existing one.
    /// </summary>
    private readonly IHotelBereicheManager _hotelBereicheManager;

    /// <summary>
    /// Worker class used for hotel identmedia actions.
    /// </summary>
    public HotelCheckInWorker(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
        _aktorenManager = apiEnvironment.ResolveService<IAktorenManager>();
        _hotelBereicheManager = apiEnvironment.ResolveService<IHotelBereicheManager>();
    }

    /// <seealso cref="IHotelCheckInWorker.CheckInAsync"/>
    public async Task CheckInAsync(
        long personId,
        DateTime validFrom,
        DateTime validUntil,
        ISet<long> tuerIds,
        ISet<long> hotelZusatzbereichIds,
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        Func<ProgressStep, Task>? onProgressStep)
    {
        // 0
        var progressStep = new ProgressStep(
            TotalSteps: 3,
            CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen));
        // Step 0 is reported before any lookup, so the client has a progress message even if
        // validation throws.
        await SendProgressAsync(progressStep, onProgressStep);

        var benutzer = await GetBenutzerOrThrowAsync(principal);
        // Rejects an empty door set, a start not before the end, an end not in the future, and a
        // person who is missing or not a guest.
        await ValidateCheckInParametersAsync(personId, validFrom, validUntil, tuerIds);

        // ValidateTuerkomponenten then requires every requested door to have an actuator and
        // allows at most 16 actuators.
        var hotelTuerkomponentenAktoren = await _aktorenManager.GetVerwendeteHotelTuerkomponentenAktorenAsync(tuerIds);
        ValidateTuerkomponenten(tuerIds, hotelTuerkomponentenAktoren);

        // Throws if any requested extra area ID is not among the returned areas.
        var bereiche = await GetHotelBereicheAsync(hotelZusatzbereichIds);
        // Bundles the window, person, actuators and areas so the same data can be captured by the
        // connection callback below.
        CheckInContext checkInContext = new(validFrom, validUntil, personId, hotelTuerkomponentenAktoren, bereiche);

        // With no reader component ID, null is passed on to the connection provider; otherwise the
        // active reader for that ID is loaded.
        var aufbuchleserTuerkomponente = aufbuchleserTuerkomponenteId == null
            ? null
            : await TuerkomponentenManager.GetActiveAufbuchleserAsync(aufbuchleserTuerkomponenteId.Value);

        // The card is read and written inside this callback. Passing true bumps each door
        // component's hotel version for this fresh check-in, and no identification check is given.
        await ConnectionProvider.UseIdentmediumConnectionAsync(
            aufbuchleserTuerkomponente,
            benutzer,
            principal,
            connectionInfo =>
                CheckInIdentmediumAsync(
                    connectionInfo,
                    checkInContext,
                    incrementTuerkomponenteHotelversion: true,
                    onIdentmediumIdentified: null,
                    progressStep,
                    onProgressStep));

        // Reached only if the connection callback completed without throwing.
        await AenderungenWorker.SendTransactionStatusChangedAsync();
    }

    /// <seealso cref="IHotelCheckInWorker.CheckInAdditionalIdentmediumAsync"/>
    public async Task CheckInAdditionalIdentmediumAsync(
        long tuerId,
        long personId,
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        Func<ProgressStep, Task> onProgressStep)
    {
        // 0
        var progressStep = new ProgressStep(3,
            CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen));
        // Step 0 of three, as in CheckInAsync.
        await SendProgressAsync(progressStep, onProgressStep);

        var benutzer = await GetBenutzerOrThrowAsync(principal);

        // Only guests can get an extra card: a missing person throws ObjectNotFound, and another
        // kind of person fails AssertPersonenart.
        var person = await PersonManager.GetByIdAsync(personId)
                     ?? throw new ObjectNotFound($"{nameof(Person)} with ID {personId} not found.");
        AssertPersonenart(person.Personenart, Personenarten.Gast);

        // One timestamp is used for both queries, so the context and the set of assigned cards
        // apply the same validity cut-off.
        var date = TimeProvider.GetUtcNow();
        // Takes the window, actuators and areas of the room's current check-in, and throws
        // NoValidHotelIdentmediumFoundForRoom if the room has none.
        var checkInContext = await GetExistingCheckInContextForRoomAsync(tuerId, date.UtcDateTime);
        // Collects the LanbeNex values of cards that already hold valid hotel authorizations for
        // this door, for the identification check below.
        var alreadyAssignedIdentmedienWhuids = await GetHotelEinzelschliessungenQuery(tuerId: tuerId,
                identmediumId: null, utcDateTime: date.UtcDateTime)
            .Select(ber => ber.Schliessmedium.LanbeNex)
            .Distinct()
            .ToHashSetAsync();

        var aufbuchleserTuerkomponente = aufbuchleserTuerkomponenteId == null
            ? null
            : await TuerkomponentenManager.GetActiveAufbuchleserAsync(aufbuchleserTuerkomponenteId.Value);

        // The existing context is reused with PersonId replaced by the requested guest. Hotel
        // versions are not incremented, so the new card gets the component versions already on the
        // room.
        await ConnectionProvider.UseIdentmediumConnectionAsync(
            aufbuchleserTuerkomponente,
            benutzer,
            principal,
            connectionInfo =>
                CheckInIdentmediumAsync(
                    connectionInfo,
                    checkInContext with { PersonId = personId },
                    incrementTuerkomponenteHotelversion: false,
                    onIdentmediumIdentified: identmediumLanbenex =>
                    {
                        // Runs right after the card is read and before it is validated or changed.
                        // Presenting a card already assigned to this room aborts with
                        // HotelIdentmediumAlreadyAssignedToRequestedRoom.
                        if (alreadyAssignedIdentmedienWhuids.Contains(identmediumLanbenex))
                            throw new HotelIdentmediumAlreadyAssignedToRequestedRoom();
                    },
                    progressStep,
                    onProgressStep));

        await AenderungenWorker.SendTransactionStatusChangedAsync();
    }

    /// <seealso cref="IHotelCheckInWorker.ReplaceIdentmediumAsync"/>
    public async Task ReplaceIdentmediumAsync(
        long tuerId,
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        Func<ProgressStep, Task>? onProgressStep)
    {
        // 0
        var progressStep = new ProgressStep(
            TotalSteps: 3,
            CurrentStep: 0, Message: ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen));
        // Step 0 of three, as in the other entry points.
        await SendProgressAsync(progressStep, onProgressStep);

        var benutzer = await GetBenutzerOrThrowAsync(principal);
        // Used below to run SperrenAsync on each card that is replaced.
        var identmediumSperrungWorker = ApiEnvironment.ResolveService<IIdentmediumSperrungWorker>();
        // A single "now" is shared by the context lookup and the query for cards to invalidate.
        var utcDateTime = TimeProvider.GetUtcNow().UtcDateTime;

        // The guest for the new card comes from the existing check-in, not from a parameter.
        var checkInContext = await GetExistingCheckInContextForRoomAsync(tuerId, utcDateTime);
        var person = await PersonManager.GetByIdAsync(checkInContext.PersonId)
                     ?? throw new ObjectNotFound($"{nameof(Person)} with ID {checkInContext.PersonId} not found.");
        // The person of the existing check-in must still be a guest.
        AssertPersonenart(person.Personenart, Personenarten.Gast);
        // Loads every card that currently holds a valid hotel authorization for the door. Each one
        // is stripped, passed to SperrenAsync and moved to depot in the loop below.
        var identmedienToInvalidate = await GetHotelEinzelschliessungenQuery(tuerId: tuerId, identmediumId: null,
                utcDateTime: utcDateTime)
            .Include(ber => ber.Schliessmedium).Select(ber => ber.Schliessmedium).Distinct()
            .ToListAsync();

        // The transaction may be null, and the null-conditional commit and rollback calls below
        // then do nothing. Otherwise it covers both the invalidation of the old cards and the
        // writing of the new one.
        await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync();
        try
        {
            foreach (var identmedium in identmedienToInvalidate)
            {
                // Empty area and actuator lists request an empty authorization set for the old
                // card. The timestamp in the returned tuple is not needed here.
                var (_, berechtigungen) = await HotelBerechtigungenFestlegenAsync(identmedium: identmedium,
                    bereiche: [], hotelTuerkomponentenAktoren: [], principal: principal,
                    aufbuchleserAktorId: null, incrementTuerkomponenteHotelversion: false);
                // The first per-authorization error is rethrown with its original stack through
                // ExceptionDispatchInfo, which leaves the loop and reaches the rollback.
                var berechtigungDTO = berechtigungen.FirstOrDefault(it => it.FehlerVerarbeitung != null);
                if (berechtigungDTO != null)
                    ExceptionDispatchInfo.Throw(berechtigungDTO.FehlerVerarbeitung!);
                await identmediumSperrungWorker.SperrenAsync(identmedium, [], false, principal);

                // The card goes to depot under the current Mandant's ID, or under null when there
                // is no Mandant.
                await IdentmedienManager.SchliessmediumToDepotAsync(identmedium, false, principal,
                    ApiEnvironment.GetMandant()?.Id);
            }

            // The reader is resolved inside the try, so an inactive or unknown reader also rolls
            // back the invalidation above.
            var aufbuchleserTuerkomponente = aufbuchleserTuerkomponenteId == null
                ? null
                : await TuerkomponentenManager.GetActiveAufbuchleserAsync(aufbuchleserTuerkomponenteId.Value);

            // Issue new identmedium with the same data as the personId existing identmedium, but different identmediumid
            await ConnectionProvider.UseIdentmediumConnectionAsync(
                aufbuchleserTuerkomponente,
                benutzer,
                principal,
                connectionInfo =>
                    CheckInIdentmediumAsync(
                        connectionInfo,
                        checkInContext,
                        incrementTuerkomponenteHotelversion: true,
                        onIdentmediumIdentified: identmediumLanbenex =>
                        {
                            // Make sure we do not read the same identmedium as the one we are replacing
                            if (identmedienToInvalidate.Any(im => im.LanbeNex == identmediumLanbenex))
                                throw new HotelIdentmediumAlreadyAssignedToRequestedRoom();
                        },
                        progressStep,
                        onProgressStep));
            // The commit happens only after the new card has been written. If the callback throws,
            // the catch rolls back the stripped old cards too.
            await (transaction?.CommitAsync() ?? Task.CompletedTask);

            // The change notification is sent only after a successful commit.
            await AenderungenWorker.SendTransactionStatusChangedAsync();
        }
        catch (Exception e)
        {
            // Rolls back, lets ExceptionHandler process the error, then rethrows it unchanged to
            // the caller.
            await (transaction?.RollbackAsync() ?? Task.CompletedTask);
            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            // Runs on both success and failure, so the client always receives a finished step.
            progressStep.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps
                .HotelCheckInAbgeschlossen));
            await SendProgressAsync(progressStep, onProgressStep);
        }
    }

    internal async Task ValidateCheckInParametersAsync(long personId, DateTime validFrom, DateTime validUntil,
        ISet<long> tuerIds)
    {
        // An empty door set is rejected before any time or database check.
        if (tuerIds.Count == 0)
            throw new ArgumentException($"At least one value of {nameof(tuerIds)} must be provided.",
                nameof(tuerIds));
        // Equal times are rejected too: 14:00 to 14:00 fails.
        if (validFrom >= validUntil)
            throw new ArgumentException(
                $"{nameof(validFrom)} must be earlier than {nameof(validUntil)}.", nameof(validFrom));
        // Only the end must lie in the future. A start of yesterday with an end of tomorrow
        // passes.
        if (validUntil <= TimeProvider.GetUtcNow()) // Validity start can be in the past
            throw new ArgumentException($"{nameof(validUntil)} must be in the future.", nameof(validUntil));

        // The person must exist and must be a guest.
        var person = await PersonManager.GetByIdAsync(personId)
                     ?? throw new ObjectNotFound($"{nameof(Person)} with ID {personId} not found.");
        AssertPersonenart(person.Personenart, Personenarten.Gast);
    }

    internal static void ValidateTuerkomponenten(ISet<long> tuerIds,
        List<Aktor> hotelTuerkomponentenAktoren)
    {
        // An empty result gets its own message before the per-door comparison.
        if (hotelTuerkomponentenAktoren.Count == 0)
            throw new ObjectNotFound(
                $"No active hotel door components found for the provided {nameof(tuerIds)}.");

        // Set difference of requested doors minus covered doors. For requests {1,2,3} with
        // actuators on doors 1 and 3, the result is {2} and the message lists "2". TuerId!.Value
        // assumes every returned actuator's component has a door.
        var missingTuerIds = tuerIds.Except(
            hotelTuerkomponentenAktoren.Select(tk => tk.Tuerkomponente.TuerId!.Value).ToHashSet()).ToHashSet();
        if (missingTuerIds.Count is not 0)
            throw new ObjectNotFound("The following Tuer IDs do not have a corresponding active hotel door component: " +
                                     string.Join(", ", missingTuerIds));

        // Counts actuators, not doors, so 17 actuators spread over fewer doors still throw
        // BerechtigungAddSMNotPossible.
        if (hotelTuerkomponentenAktoren.Count > 16)
            throw new BerechtigungAddSMNotPossible();
    }

    /// <summary>
    /// Returns the standard areas together with the requested extra areas, after checking that each
    /// requested ID was found.
    /// </summary>
    private async Task<IReadOnlyCollection<HotelBereich>> GetHotelBereicheAsync(ISet<long> hotelZusatzbereichIds)
    {
        // Get standard hotel area and pending hotel added area
        var bereiche =
            await _hotelBereicheManager.GetStandardAndZusatzbereicheAsync(hotelZusatzbereichIds);
        // Returned standard areas are ignored in this check. An empty ID set passes trivially.
        if (!hotelZusatzbereichIds.All(id => bereiche.Any(hb => hb.Id == id)))
            throw new ObjectNotFound("One or more of the provided hotel areas do not exist.");
        return bereiche;
    }

    private static IReadOnlyList<long> GetDistinctZeitprofile(IReadOnlyCollection<HotelBereich> bereiche)
    {
        // Distinct and sorted: areas with profiles 7, 3 and 7 give [3, 7].
        IReadOnlyList<long> zeitprofileIds =
            bereiche.Select(b => b.ZeitprofilId).Distinct().Order().ToList().AsReadOnlyList();

        // A card has three time-profile references, which HotelBerechtigungenFestlegenAsync
        // matches against, so more than three distinct profiles cannot be mapped.
        if (zeitprofileIds.Count > 3)
            throw new HotelMaxNumberOfDifferentTimeProfilesExceeded();
        return zeitprofileIds;
    }

    /// <summary>
    /// Reads an identmedium from the reader, transfers the authorization data of the check-in to the
    /// <see cref="Schliessmedium"/> identmedium and writes its master data.
    /// </summary>
    private async Task<bool> CheckInIdentmediumAsync(
        ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo connectionInfo,
        CheckInContext checkInContext,
        bool incrementTuerkomponenteHotelversion,
        Action<uint>? onIdentmediumIdentified,
        ProgressStep progressStep,
        Func<ProgressStep, Task>? onProgressStep)
    {
        // 1
        progressStep.ClearSubProgressAdvancingProgressBy(1,
            message: ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.AufZimmerkarteWarten));
        // Step 1: the client is told to present a card before the read blocks.
        await SendProgressAsync(progressStep, onProgressStep);

        // 2 holt den identmedium vom leser und prüft ihn
        var (identmediumLanbeNex, identmediumAId) = await ReadIdentmediumAsync(connectionInfo);
        // The caller's check runs before validation, so a rejected card throws before any database
        // change.
        onIdentmediumIdentified?.Invoke(identmediumLanbeNex);
        var identmedium = await ValidateIdentmediumForCheckInAsync(identmediumLanbeNex);

        // Update AId on card if needed
        if (identmediumAId != null)
            await UpdateIdentmediumAIdAsync(identmedium, identmediumAId.Value, connectionInfo.Principal);

        // avoid double inc by UpdateIdentmediumAIdAsync
        long currentIdentmediumAId = identmedium.AId;

        // The outer finally reports completion whether the card was written or not.
        try
        {
            // Scoped to the card and authorization save; the master-data write below runs after
            // this transaction is committed.
            await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync();
            List<BerechtigungDTO> berechtigungen;
            DateTime beforeTransactionsCreatedDateTime;
            // Everything up to the commit is undone on failure.
            try
            {
                // 3
                progressStep.ClearSubProgressAdvancingProgressBy(1,
                    message: ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.ZimmerkarteErstellen));
                // Step 2: creating the card.
                await SendProgressAsync(progressStep, onProgressStep);

                // 4 passt die werte an
                SetDefaultGuestIdentmediumValues(identmedium);
                // GetDistinctZeitprofile may throw here, and that is rolled back by the catch
                // below.
                SetCheckInHotelIdentmediumValues(identmedium, checkInContext.PersonId, checkInContext.GueltigVon,
                    checkInContext.GueltigBis, GetDistinctZeitprofile(checkInContext.Bereiche));

                // The card fields are saved before authorizations are derived from its validity
                // and profile references.
                await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, connectionInfo.Principal);

                // 5 Authorizations are created for the identmedium
                (beforeTransactionsCreatedDateTime, berechtigungen) = await HotelBerechtigungenFestlegenAsync(
                    identmedium, checkInContext.Bereiche, checkInContext.HotelTuerkomponentenAktoren,
                    connectionInfo.Principal, connectionInfo.AufbuchleserInfo?.FirstAktorId,
                    incrementTuerkomponenteHotelversion);
                // As in ReplaceIdentmediumAsync, the first per-authorization error is rethrown
                // with its original stack.
                var berechtigungDTO = berechtigungen.FirstOrDefault(it => it.FehlerVerarbeitung != null);
                if (berechtigungDTO != null)
                    ExceptionDispatchInfo.Throw(berechtigungDTO.FehlerVerarbeitung!);

                // Important for last step of connection to read identmedium again to identify if the identmedium has already been read from a previous session
                if (identmedium.AId == currentIdentmediumAId)
                    IncrementIdentmediumAId(identmedium);

                // Save transaction for authorization
                await (transaction?.CommitAsync() ?? Task.CompletedTask);
            }
            catch (Exception e)
            {
                // Rolls back, then ExceptionHandler processes the error before it is rethrown.
                await (transaction?.RollbackAsync() ?? Task.CompletedTask);
                ExceptionHandler.HandleException(e);
                throw;
            }

            // Note: Do not use returned identmedium from UseIdentmediumConnectionAsync.
            // Change tracking has been cleared afterward!
            try
            {
                // Runs after the commit, so the database already holds the new authorizations. A
                // failure here is handled and rethrown, with no rollback.
                await WriteMasterDataToIdentmedium(connectionInfo, identmedium);

                // 6 berechtigungsaenderung wird abgefragt
                await BerechtigungenAbschliessenAsync(identmedium, beforeTransactionsCreatedDateTime, berechtigungen,
                    connectionInfo.Principal, aufbuchleserAktorId: connectionInfo.AufbuchleserInfo?.FirstAktorId);
            }
            catch (Exception e)
            {
                ExceptionHandler.HandleException(e);
                throw;
            }
        }
        finally
        {
            // The finished step is sent on every path, including exceptions.
            progressStep.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps
                .HotelCheckInAbgeschlossen));
            await SendProgressAsync(progressStep, onProgressStep);
        }

        // The only normal return; every failure leaves by exception.
        return true;
    }

    /// <summary>
    /// Builds one group assignment per area and one versioned single assignment per actuator, then
    /// passes both lists to BerechtigungenFestlegenAsync. With empty inputs, both lists are empty.
    /// </summary>
    private async Task<(DateTime FirstTimestamp, List<BerechtigungDTO> Berechtigungen)> HotelBerechtigungenFestlegenAsync(
        Schliessmedium identmedium,
        IReadOnlyCollection<HotelBereich> bereiche,
        List<Aktor> hotelTuerkomponentenAktoren,
        IBlueControlPrincipal principal,
        long? aufbuchleserAktorId,
        bool incrementTuerkomponenteHotelversion)
    {
        List<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung = new(capacity: bereiche.Count);
        foreach (var bereich in bereiche)
        {
            var gruppenschliessung = new GruppenschliessungDTO
            {
                BerechtigungsgruppeId = bereich.BerechtigungsgruppeId,
                SchliessmediumId = identmedium.Id,
                Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt,
            };

            // The area's time profile chooses the slot. With reference 1 set to 3 and reference 2
            // set to 7, profile 7 maps to ZuordnungGruppeZp2, and a profile in no slot maps to
            // KeineBerechtigung.
            var zeitprofilId = bereich.ZeitprofilId;

            if (zeitprofilId == identmedium.Zeitprofilreferenz1Id)
                gruppenschliessung.Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1;
            else if (zeitprofilId == identmedium.Zeitprofilreferenz2Id)
                gruppenschliessung.Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2;
            else if (zeitprofilId == identmedium.Zeitprofilreferenz3Id)
                gruppenschliessung.Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3;
            else
                gruppenschliessung.Berechtigungsart = BerechtigungsArtGruppenschliessung.KeineBerechtigung;
            listIdentmediumZuGruppenschliessungZuordnung.Add(gruppenschliessung);
        }

        // Distinct drops repeated component objects, so two actuators sharing one component raise
        // its version once, for example from 5 to 6 and not 7.
        var tuerkomponenten = hotelTuerkomponentenAktoren.Select(a => a.Tuerkomponente).Distinct().ToList();
        if (incrementTuerkomponenteHotelversion)
        {
            foreach (var tuerkomponente in tuerkomponenten)
                tuerkomponente.Hotelversion++;
            // The incremented versions are saved before the single assignments read them.
            await TuerkomponentenManager.UpdateRangeAsync(tuerkomponenten, false, principal);
        }

        List<EinzelschliessungDTO> listEinzelschliessungZuordnung = new(capacity: hotelTuerkomponentenAktoren.Count);
        foreach (var hotelAktor in hotelTuerkomponentenAktoren)
        {
            // The version is read after any increment above, so a fresh check-in carries the
            // bumped version.
            var einzelschliessung = new EinzelschliessungDTO
            {
                TuerkomponenteId = hotelAktor.TuerkomponenteId,
                AktorId = hotelAktor.Id,
                SchliessmediumId = identmedium.Id,
                Berechtigungsart = BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert,
                Version = hotelAktor.Tuerkomponente.Hotelversion,
                GueltigVon = identmedium.GueltigVon,
                GueltigBis = identmedium.GueltigBis,
                ZeitprofilBerechtId = null,
                Sperrstatus = BerechtigungsSperrStatus.NichtGesperrt,
            };

            listEinzelschliessungZuordnung.Add(einzelschliessung);
        }

        // Returns the tuple from BerechtigungenFestlegenAsync, whose first item is later passed to
        // BerechtigungenAbschliessenAsync.
        return await BerechtigungenFestlegenAsync(identmedium, listIdentmediumZuGruppenschliessungZuordnung,
            listEinzelschliessungZuordnung, principal, aufbuchleserAktorId: aufbuchleserAktorId);
    }

    /// <summary>
    /// Returns a base query for <see cref="Einzelschliessung"/> that are valid hotel authorizations.
    /// The filters on tuerId and identmediumId are only applied if they have a value.
    /// </summary>
    private IQueryable<Einzelschliessung> GetHotelEinzelschliessungenQuery(long? tuerId, long? identmediumId,
        DateTime utcDateTime)
    {
        // Always filtered to valid hotel assignments at utcDateTime; the door and card filters are
        // added only when their values are non-null.
        return BerechtigungenManager.EinzelschliessungQueryBase
            .Where(Einzelschliessung.IsValidHotelZuordnungQuery(utcDateTime))
            .IfHasValueThenWhere(tuerId, tuerId => ber => ber.Aktor.Tuerkomponente.TuerId == tuerId)
            .IfHasValueThenWhere(identmediumId, identmediumId => ber => ber.SchliessmediumId == identmediumId);
    }

    /// <summary>
    /// Returns the check-in context of the first valid hotel identmedium assigned to a room.
    /// Note: This method assumes that the identmedium of each person/room
    /// always consists of the correct number of door components, and nothing else!
    /// </summary>
    internal async Task<CheckInContext> GetExistingCheckInContextForRoomAsync(long tuerId, DateTime utcDateTime)
    {
        // Takes the first valid assignment on the door, ordered by BerechtigungChange, and
        // projects its card's window, profile references and person. PersonId!.Value assumes that
        // card has a person.
        var sourceIdentmedium = await GetHotelEinzelschliessungenQuery(tuerId: tuerId, identmediumId: null,
                utcDateTime: utcDateTime)
            .OrderBy(ber => ber.BerechtigungChange)
            .Select(ber => new
            {
                Id = ber.SchliessmediumId,
                ber.Schliessmedium.GueltigVon,
                ber.Schliessmedium.GueltigBis,
                ber.Schliessmedium.Zeitprofilreferenz1Id,
                ber.Schliessmedium.Zeitprofilreferenz2Id,
                ber.Schliessmedium.Zeitprofilreferenz3Id,
                PersonId = ber.Schliessmedium.PersonId!.Value
            })
            .FirstOrDefaultAsync();
        // A room with no valid hotel card cannot be extended or replaced.
        if (sourceIdentmedium == null)
            throw new NoValidHotelIdentmediumFoundForRoom();
        // Gets the actuators of the chosen card on every door, not only tuerId, so the rebuilt
        // context covers the card's full set of doors.
        var tuerkomponenten = (await GetHotelEinzelschliessungenQuery(tuerId: null, identmediumId: sourceIdentmedium.Id,
                utcDateTime: utcDateTime)
            .Include(ber => ber.Aktor)
            .ThenInclude(aktor => aktor.Tuerkomponente)
            .Select(ber => ber.Aktor)
            .ToListAsync());
        // Areas are those whose group has an assignment to the chosen card other than
        // KeineBerechtigung.
        List<HotelBereich> bereiche = await _hotelBereicheManager.EntityQueryBase
            .Where(hb => BerechtigungenManager.GruppenschliessungQueryBase.Any(ber =>
                ber.SchliessmediumId == sourceIdentmedium.Id &&
                ber.BerechtigungsgruppeId == hb.BerechtigungsgruppeId &&
                ber.Berechtigungsart != BerechtigungsArtGruppenschliessung.KeineBerechtigung))
            .ToListAsync();
        return new CheckInContext(sourceIdentmedium.GueltigVon, sourceIdentmedium.GueltigBis, sourceIdentmedium.PersonId,
            tuerkomponenten, bereiche);
    }

    /// <summary>
    /// A record, so CheckInAdditionalIdentmediumAsync can copy it with a `with` expression that
    /// replaces only PersonId.
    /// </summary>
    internal sealed record CheckInContext(
        DateTime GueltigVon,
        DateTime GueltigBis,
        long PersonId,
        List<Aktor> HotelTuerkomponentenAktoren,
        IReadOnlyCollection<HotelBereich> Bereiche);
}
