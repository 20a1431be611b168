/*
 * Deletes persons and cleans up what hangs on them, and also builds their display text, looks up a
 * person by that text, builds a text search filter and adjusts client filters. A single delete
 * runs in a transaction on the shared DbContext: the person's Schliessmedien are handled first,
 * then the base delete runs. The AfterDeleteAsync hook removes the person's protocol entries and
 * anonymizes field change records. Range deletion skips persons that still have an assigned
 * medium, uses one transaction per person and collects failures instead of stopping. Scheduled
 * jobs delete persons whose deletion date has passed, or flag old guests for deletion.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using LinqKit;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager
    : BaseDataManager<Person, PersonDTO>, IPersonManager
{
    /// <summary>
    /// Hook für Sonderbehandlung beim Löschen einer Person.
    /// Personenprotokoll löschen und Einträge im FeldAenderungsprotokoll anonymisieren.
    /// </summary>
    protected override async Task AfterDeleteAsync(Person entity, IBlueControlPrincipal? principal)
    {
        // 1. Personaktion durch Person der gelescht wurde, muessen geloescht werden
        var satzAenderungsprotokollManager = ApiEnvironment.ResolveService<ISatzAenderungsprotokollManager>();
        // The protocol entries are found only by the deleted person's Id.
        await satzAenderungsprotokollManager.DeletePersonProtokolByIndexAsync(entity.Id);
        
        //2. Protokolleintraege mit Person zu anonymisieren
        var feldAenderungsprotokollManager = ApiEnvironment.ResolveService<IFeldAenderungsprotokollManager>();
        // This call is not awaited. It gets the whole entity, not only its Id.
        feldAenderungsprotokollManager.AnonymizationPersonInFeldAenderungsprotokoll(entity);
    }

    /// <summary>
    /// The entity must not be null. schliessmedienHandling and newPersonId are passed unchanged to
    /// HandleSchliessmedienForDeleteAsync. The delete is recorded as AktionsTyp.Geloescht.
    /// </summary>
    public async Task DeleteAsync(Person entity, PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling, long? newPersonId, IBlueControlPrincipal? principal)
    {
        if (entity is null)
            throw new ObjectIsNull();
        
        // One transaction spans both the media handling and the delete, so a failing delete also
        // undoes the media changes made before it.
        var transaction = await DbContext.Database.BeginTransactionAsync();
        
        try
        {    
            // Schliessmedien-Interaktion: Löschen, neue Person zuweisen, Zuordnung löschen
            await HandleSchliessmedienForDeleteAsync(entity.Id, schliessmedienHandling, newPersonId, principal);
            
            await DeleteAsync(entity, principal, AktionsTyp.Geloescht, false);
            
            await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            await transaction.RollbackAsync();
            // The handler runs before the rethrow. The bare throw keeps the original stack trace
            // for the caller.
            ExceptionHandler.HandleException(ex);
            throw;
        }
        finally
        {
            if (transaction is not null)
                await transaction.DisposeAsync();
        }
    }

    /// <summary>
    /// Löscht alle Personen wenn diese keine Schliessmedium Zuordnungen mehr haben
    /// </summary>
    public async Task<IPersonManager.DeleteRangeResult> 
        DeletePersonsWithoutAssignmentsAsync(IReadOnlyList<Person> entities, Datenquelle datenquelle, 
            IBlueControlPrincipal? principal)
    {
        if (entities is null)
            throw new ObjectIsNull();
        
        // A set removes duplicate Ids before they are used in the database Contains filter.
        var personIds = entities.Select(p => p.Id).ToHashSet();
        // This finds which of the given persons are still referenced by at least one
        // Schliessmedium; media with no PersonId are ignored.
        var personIdsWithAssignments = await DbContext.Schliessmedien
            .Where(sm => sm.PersonId != null && personIds.Contains(sm.PersonId.Value))
            .Select(sm => sm.PersonId!.Value)
            .Distinct()
            .ToHashSetAsync();
        
        // Example: entities with Ids 1, 2 and 3, where only 2 still has a medium, leaves 1 and 3
        // to delete. If no person has a medium, the input list is used as it is.
        IEnumerable<Person> persons = personIdsWithAssignments.Count > 0 
            ? entities.Where(p => !personIdsWithAssignments.Contains(p.Id)) 
            : entities;

        var personIdsDeleted = new HashSet<long>();
        var personIdsWithErrors = new Dictionary<long, Exception>();
        
        foreach (var entity in persons)
        {
            // Each person gets its own transaction, so one failure rolls back only that person's
            // delete and the loop goes on.
            var transaction = await DbContext.Database.BeginTransactionAsync();
            try
            {
                // The data source is set on the entity before the delete, inside the same
                // transaction.
                entity.GeaendertDatenquelle = datenquelle;
                await DeleteAsync(entity, principal, AktionsTyp.Geloescht, false);
                await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                await transaction.RollbackAsync();            
                personIdsWithErrors.Add(entity.Id, ex);
                
                LogCouldNotDeletePersonDuringRangeDelete(entity.Id, ex);
                // Changes that the failed attempt left in the shared DbContext are discarded, so
                // they are not saved together with the next person's delete.
                DbContext.DiscardChanges();
                // continue skips the Add below, so a processed Id ends up either in the deleted
                // set or in the error map.
                continue;
            }
            finally
            {
                if (transaction is not null)
                    await transaction.DisposeAsync();
            }
            personIdsDeleted.Add(entity.Id);
        }

        // The result reports three groups: persons kept because they have media, persons deleted,
        // and persons that failed with their exception.
        return new(personIdsWithAssignments, personIdsDeleted, personIdsWithErrors);
    }

    /// <summary>
    /// Markiert Person als entfernt mit Löschdatum und führt Schliessmedien-Aktion aus.
    /// </summary>
    public async Task MarkPersonAsDeletedAsync(PersonDTO? entity, DateTime deletionDate, 
        PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling, long newPersonId, 
        IBlueControlPrincipal? principal)
    {
        // The transaction opens before the null check, so a null entity also goes through
        // rollback, the exception handler and the rethrow.
        var transaction = await DbContext.Database.BeginTransactionAsync();
        try
        {
            if(entity is null) throw new ObjectIsNull();
            await HandleSchliessmedienForDeleteAsync(entity.Id, schliessmedienHandling, newPersonId, principal);
            
            // The deletion flag and date are set on the copy passed to UpdateAsync, which is keyed
            // by the original entity's Id.
            var updatedPerson = entity.CopyDTO();
            updatedPerson.Loeschkennzeichen = true;
            updatedPerson.Loeschdatum = deletionDate;
            await UpdateAsync(entity.Id, updatedPerson, false, principal, false);
            
            await transaction.CommitAsync();

        }
        catch (Exception ex)
        {
            await transaction.RollbackAsync();
            ExceptionHandler.HandleException(ex);
            throw;
        }
        finally
        {
            if (transaction is not null)
                await transaction.DisposeAsync();
        }
    }

    /// <summary>
    /// Normalisiert die Personalnummer für alle Benutzer wenn die Formatierung geändert wurde.
    /// </summary>
    public async Task UpdatePersonalnummerOnSystemeinstellungChangedAsync
        (SystemeinstellungenDTO? systemeinstellungen, bool withTransaction = true)
    {
        // Nothing happens when there are no settings or when neither the auto-increment nor the
        // leading-zeros option is on.
        if (systemeinstellungen is null || (
                !systemeinstellungen.PersonalnummerAutoIncrement && !systemeinstellungen.PersonalnummerLeadingZeros)) 
            return;

        if (systemeinstellungen.PersonalnummerAutoIncrement)
        {
            // The database preselects numbers that are empty, contain any non-digit (SQL LIKE
            // character class) or are longer than 9 characters.
            var personsWithNonNumericNo = EntityQueryBase
                .Where(p => string.IsNullOrEmpty(p.Personalnummer) || 
                            EF.Functions.Like(p.Personalnummer, "%[^0-9]%") || p.Personalnummer.Length > 9)
                .ToList();
            
            // The final check runs in memory with int.TryParse. For example, "0000012345" is
            // preselected for its length but parses, so it is accepted. "9999999999" exceeds
            // int.MaxValue and is rejected, and an empty number is always rejected.
            var invalidPersons = personsWithNonNumericNo.Where(person 
                => !int.TryParse(person.Personalnummer ?? "", out _)).ToList();
            
            if (invalidPersons.Count > 0)
            {
                // The message holds one line per rejected person in the form "Personalnummer:
                // Vorname Nachname".
                var personsMessage = invalidPersons.ToStringWithSeparator((sb, person) 
                    => sb.Append($"{person.Personalnummer}: {person.Vorname} {person.Nachname}"), '\n');
                
                // The exception is thrown before the leading-zeros step, so no number is padded
                // while invalid numbers exist.
                throw new PersNoContainsAlphanumericChars(personsMessage);
            }
        } 
        if (systemeinstellungen.PersonalnummerLeadingZeros)
        {
            // Persons with a non-empty number shorter than 10 characters are loaded for padding.
            var personsWithWrongLengthPersonalNo = EntityQueryBase
                .Where(p => !String.IsNullOrEmpty(p.Personalnummer) && p.Personalnummer.Length < 10)
                .ToList();
            
            foreach (var person in personsWithWrongLengthPersonalNo.ToList())
            {
                if (!String.IsNullOrEmpty(person.Personalnummer))
                {
                    // Example: "4711" becomes "0000004711".
                    string formattedPersNo = person.Personalnummer.PadLeft(10, '0');
                    if (!string.Equals(person.Personalnummer, formattedPersNo, StringComparison.Ordinal))
                    {
                        person.Personalnummer = formattedPersNo;
                        // Each changed person is updated on its own, using the current user
                        // principal and the caller's withTransaction flag.
                        await UpdateAsync(person.Id, person, false, ApiEnvironment.GetUserPrincipal(), withTransaction);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This gives "Nachname, Vorname, Personalnummer". When there is no Personalnummer, _dbIdPrefix
    /// plus the Id is used instead, for example the prefix followed by 42. It returns null for an
    /// unknown Id.
    /// </summary>
    public override async Task<string?> GetBezeichnungForIdAsync(long id) =>
        await GetByIdAsync(id) is { } person
        ? $"{person.Nachname}, {person.Vorname}, " + 
          (String.IsNullOrEmpty(person.Personalnummer) ? _dbIdPrefix + person.Id : person.Personalnummer)
        : null;


    /// <summary>
    /// This is the reverse of GetBezeichnungForIdAsync. The shown code only looks up and returns
    /// null when no person matches.
    /// </summary>
    public override async Task<long?> GetOrAddIdForBezeichnungAsync
        (string bezeichnung, IBlueControlPrincipal? principal, bool withTransaction = true)
    {
        // Wenn Bezeichnung den DB-ID Prefix enthält, wurde sie aus der Id gebildet
        if (bezeichnung.Contains(_dbIdPrefix, StringComparison.Ordinal) &&
            long.TryParse(bezeichnung.AsSpan(bezeichnung.IndexOf(_dbIdPrefix, StringComparison.Ordinal) + _dbIdPrefix.Length), out var idValue))
        {
            // The prefix branch is taken only if the text after the prefix parses as a long. The
            // whole composed string is then compared in the query, so the names must match as well
            // as the Id.
            return await EntityQueryBase
                .Where(e => e.Nachname + ", " + e.Vorname + ", " + _dbIdPrefix + e.Id == bezeichnung)
                .Select(e => (long?)e.Id).FirstOrDefaultAsync();
        }
        
        // Ansonsten wird über die Personalnummer gesucht
        return await EntityQueryBase.Where(e => e.Nachname + ", " + e.Vorname + ", " + e.Personalnummer == bezeichnung)
            .Select(e => (long?)e.Id).FirstOrDefaultAsync();
    }

    /// <summary>
    /// An interval below 1 returns 0 and touches no data.
    /// </summary>
    public async Task<int> DeleteScheduledPersondataAsync(int intervalValue, IntervalltypPersonendaten intervalType)
    {
        if (intervalValue < 1) return 0;
        
        try
        {
            var dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
            
            // The cast to ZeitIntervalltyp relies on the two enum types sharing numeric values.
            var deletionDateTime = dateTimeHelper.SubtractZeitIntervalltypDate
                ((ZeitIntervalltyp)intervalType, intervalValue);

            // Rows with no Loeschdatum are never selected. The list is loaded fully before the
            // loop deletes from the same context.
            var items = EntityQueryBase
                .Where(e => e.Loeschdatum <= deletionDateTime)
                .ToList();
            
            foreach (var item in items)
            {
                // The auto-delete is attributed to the person's last modifying user, or to user 1
                // when none is stored, together with the current Anlagen Id.
                long geaendertBenutzer = item.GeaendertBenutzerId ?? 1;
                await DeleteAsync(item, new BlueControlPrincipal(geaendertBenutzer, ApiEnvironment.GetAnlagenId(), null), AktionsTyp.AutoGeloescht, true);
            }
            // The count is the number of persons selected, and all of them went through
            // DeleteAsync without an exception.
            return items.Count;
        }
        catch (Exception ex)
        {
            ExceptionHandler.HandleException(ex);
            throw;
        }
    }

    /// <summary>
    /// Löscht Gastdaten die älter als (Interval) sind.
    /// </summary>
    public async Task<int> DeleteScheduledGastPersondataAsync(int intervalValue, ZeitIntervalltyp intervalType, IBlueControlPrincipal? principal)
    {
        if (intervalValue < 1) return 0;

        var dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
        var deletionDateTime = dateTimeHelper.SubtractZeitIntervalltypDate(intervalType, intervalValue);
        // A guest (Personenart Gast) is chosen only when it is not already marked for deletion
        // and its entry and exit dates are each either empty or at or before the cutoff.
        var query = EntityQueryBase
            .Where(e => e.Loeschdatum == null && e.Loeschkennzeichen != true && e.Personenart == PersonDTO.Personenarten.Gast &&
                        (e.Eintrittsdatum == null || e.Eintrittsdatum <= deletionDateTime) && (e.Austrittsdatum == null || e.Austrittsdatum <= deletionDateTime));
        
        // The guests are loaded as tracked entities, so the flags set below are changes in the
        // DbContext.
        var items = await query.ToListAsync();
        
        foreach (var item in items)
        {
            // Only the deletion flag is set here, and this method issues no save itself.
            item.Loeschkennzeichen = true;
        }
        return items.Count;
    }

    #region Datenexport

    /// <summary>
    /// Ermittelt Personen mit Bezeichnung und Personenart für Schliessmedien-Übersicht.
    /// </summary>
    public async Task<List<PersonDisplayDataDTO>> GetDisplayDataAsync(HashSet<long> ids, 
        List<PersonDTO.Personenarten>? personenarten = null)
    {
        // The rows are limited to the given Ids, with an extra Personenart filter added through
        // IfNotEmptyThenWhere, then projected to the display DTO inside the query.
        return await EntityQueryBase.Where(p => ids.Contains(p.Id))
            .IfNotEmptyThenWhere(personenarten, static personenarten => p => personenarten.Contains(p.Personenart))
            .SafeProjectTo<Person, PersonDisplayDataDTO>(Mapper)
            .ToListAsync();
    }

    /// <summary>
    /// The text filter with the reserve fields the given environment shows in its list.
    /// </summary>
    public Expression<Func<Person, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression)
        => BuildFilterPredicateByText(filterText, defaultExpression, GetReserveFelderForTextFilter(apiEnvironment));

    /// <summary>
    /// Ermittelt die Reservefelder (Str1-5, Wm1-5), die in der Liste angezeigt werden.
    /// </summary>
    public static IReadOnlySet<PersonDTO.FeldId> GetReserveFelderForTextFilter(IApiEnvironment apiEnvironment)
    {
        // These ten field Ids are the reserve fields that can take part in the text filter.
        IReadOnlyCollection<long> feldIds = [30, 31, 32, 33, 34, 25, 26, 27, 28, 29];
        // A reserve field is kept only if field control for the person object marks it as shown in
        // the list (Liste).
        var result = apiEnvironment.DbContext.Feldsteuerung.Where(e =>
                e.ObjektId == Person.GetFeldsteuerungObjektId() && feldIds.Contains(e.FeldId) && e.Liste)
            .Select(e => (PersonDTO.FeldId)e.FeldId).ToHashSet();
        return result;
    }

    public static Expression<Func<Person, bool>> BuildFilterPredicateByText(string? filterText, bool defaultExpression, 
        IReadOnlySet<PersonDTO.FeldId> reserveFelder)
    {
        // An empty or whitespace filter gives a constant predicate: defaultExpression true matches
        // every person and false matches none.
        if(string.IsNullOrWhiteSpace(filterText)) 
            return PredicateBuilder.New<Person>(defaultExpression);

        var filterTextLower = filterText.ToLower().Trim();
        char[] seperators = [',', ' '];
        
        // The text is lowercased, trimmed and split on commas and spaces, with empty parts
        // dropped. For example, "Meier, Hans" gives ["meier", "hans"].
        var filterParts = filterTextLower.IndexOfAny(seperators) >= 0
            ? filterTextLower.Split(seperators, StringSplitOptions.RemoveEmptyEntries)
            : [filterTextLower];

        return BuildFilterPredicateByText(filterParts, defaultExpression, reserveFelder);
    }
    
    public static Expression<Func<Person, bool>> BuildFilterPredicateByText(string[]? elements, 
        bool defaultExpression, IReadOnlySet<PersonDTO.FeldId> reserveFelder)
    {
        // With LINQKit, the default expression applies only while no predicate has been added. The
        // first And replaces it, and each And updates the starter in place.
        var predicate = PredicateBuilder.New<Person>(defaultExpression);
        foreach (var element in elements ?? [])
        {
            // Within one word the fields are ORed, and across words the results are ANDed. So
            // "meier hans" needs each word to appear in some name or in a listed reserve field.
            Expression<Func<Person, bool>> innerPredicate 
                = p => p.Vorname != null && p.Vorname.ToLower().Contains(element) ||
                       p.Nachname != null && p.Nachname.ToLower().Contains(element);

            // Each reserve field is added as another OR alternative through IfOr, conditioned on
            // whether reserveFelder contains that field.
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveStr1),
                p => p.PersonReserveStr1 != null && p.PersonReserveStr1.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveStr2),
                p => p.PersonReserveStr2 != null && p.PersonReserveStr2.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveStr3),
                p => p.PersonReserveStr3 != null && p.PersonReserveStr3.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveStr4),
                p => p.PersonReserveStr4 != null && p.PersonReserveStr4.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveStr5),
                p => p.PersonReserveStr5 != null && p.PersonReserveStr5.ToLower().Contains(element));

            // The Wm reserve fields are searched by the Bezeichnung of the referenced entity, with
            // null checks on both the reference and the text.
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveWm1Id),
                p => p.PersonReserveWm1 != null && p.PersonReserveWm1.Bezeichnung != null
                                               && p.PersonReserveWm1.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveWm2Id),
                p => p.PersonReserveWm2 != null && p.PersonReserveWm2.Bezeichnung != null
                                               && p.PersonReserveWm2.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveWm3Id),
                p => p.PersonReserveWm3 != null && p.PersonReserveWm3.Bezeichnung != null
                                               && p.PersonReserveWm3.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveWm4Id),
                p => p.PersonReserveWm4 != null && p.PersonReserveWm4.Bezeichnung != null
                                               && p.PersonReserveWm4.Bezeichnung.ToLower().Contains(element));
            innerPredicate = innerPredicate.IfOr(reserveFelder.Contains(PersonDTO.FeldId.PersonReserveWm5Id),
                p => p.PersonReserveWm5 != null && p.PersonReserveWm5.Bezeichnung != null
                                               && p.PersonReserveWm5.Bezeichnung.ToLower().Contains(element));

            predicate.And(innerPredicate);            
        }

        // Only a single search word is also tried against the Personalnummer, and it is ORed onto
        // the whole predicate. So "4711" finds a person by number, while "hans 4711" does not
        // search numbers.
        if(elements is { Length: 1 })
        {
            var singleElement = elements[0];
            predicate.Or(p => p.Personalnummer != null && p.Personalnummer.ToLower().Contains(singleElement));
        }
        
        return predicate;
    }
    
    #endregion

    #region Mandanten
    
    public async Task AdjustFilterForMandantAsync(long mandantenId, 
        List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filterGroups)
    {
        var mandantenManager = ApiEnvironment.ResolveService<IMandantenManager>();

        // An unknown client Id throws ObjectIsNull before any filter is changed.
        var mandant = await mandantenManager.GetByIdAsync(mandantenId) ?? throw new ObjectIsNull();

        // The Standorte collection is loaded explicitly before its Ids are read.
        await DbContext.EnsureCollectionLoadedAsync(mandant, m => m.Standorte);

        AdjustFilterForMandantCore(filterGroups, mandant.UnternehmenId, 
            mandant.Standorte.Select(s => s.StandortId).ToList());
    }

    /// <summary>
    /// This shares the core logic with AdjustFilterForMandantAsync, but takes the company and
    /// location Ids directly instead of loading the client.
    /// </summary>
    public void EnsurePredefinedFiltersPresent(List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filterGroups, 
        long unternehmenId, List<long> standortIds)
    {
        AdjustFilterForMandantCore(filterGroups, unternehmenId, standortIds);
    }

    #endregion
}
