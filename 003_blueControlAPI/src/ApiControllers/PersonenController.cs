using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net.Mime;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Net.Http.Headers;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Serviceendpunkt für Personen.
/// </summary>
[ApiController]
[Route("api/personen")]
public sealed class PersonenController(IApiEnvironment apiEnv, IPersonManager manager)
    : CRUDController<Person, PersonDTO>(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenHinzufuegen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenLoeschen)
{
    protected override JsonTypeInfo<PersonDTO> TypeInfoSingleResult => SerializerContext.PersonDTO;

    protected override JsonTypeInfo<PagedResult<PersonDTO>> TypeInfoPagedResult =>
        SerializerContext.PagedResultPersonDTO;

    protected override JsonTypeInfo<List<PersonDTO>> TypeInfoListResult => SerializerContext.ListPersonDTO;

    /// <summary>
    /// The inherited generic list endpoint is hidden from routing. If it is ever called directly,
    /// it always forbids, so all listing has to go through the permission-aware query endpoints.
    /// </summary>
    [NonAction]
    public override Task<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>> GetItems(string filterText,
        string sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        return Task.FromResult<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>>(
            TypedResults.Forbid());
    }

    /// <summary>
    /// Ermittelt eine Liste von Personen, auf die der aktuelle Nutzer Zugriffsrechte hat, gefiltert vom Querystring.
    /// </summary>
    /// <remarks>Siehe <seealso cref="PersonDTO.ListQueryParameters"/> für eine Beschreibung der unterstützten Parameter.</remarks>
    /// <param name="queryParameters">Suchobjekt, das Filtereinstellungen enthält.</param>
    /// <returns>Eine mit den erweiterten Filter-Optionen seitenweise gefilterte Liste von Personen.</returns>
    [HttpGet(Order = 1)]
    public async Task<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>> GetItemsAsync(
        [FromQuery] PersonDTO.ListQueryParameters queryParameters)
    {
        if (!ApplyListPermissions(queryParameters.Personenarten))
        {
            return TypedResults.Forbid();
        }

        var result = await manager.GetPersonsAsync(queryParameters);

        return result.Ok(TypeInfoPagedResult);
    }

    /// <summary>
    /// Ermittelt eine Liste von Personen, auf die der aktuelle Nutzer Zugriffsrechte hat, gefiltert vom Querystring, für die Zuweisung von Schließmedien.
    /// </summary>
    /// <remarks>Siehe <seealso cref="PersonDTO.ListQueryParameters"/> für eine Beschreibung der unterstützten Parameter.</remarks>
    /// <param name="queryParameters">Suchobjekt, das Filtereinstellungen enthält.</param>
    /// <returns>Eine mit den erweiterten Filter-Optionen seitenweise gefilterte Liste von Personen.</returns>
    [HttpGet("sucheSchliessmAssign")]
    public async Task<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>>
        SearchPersonsForSchliessmedienAssignmentAsync([FromQuery] PersonDTO.ListQueryParameters queryParameters)
    {
        if (!ApplyListPermissions(queryParameters.Personenarten))
        {
            return TypedResults.Forbid();
        }

        var result = await manager.GetPersonsAsync(queryParameters);
        return result.Ok(SerializerContext.PagedResultPersonDTO);
    }

    /// <summary>
    /// Ermittelt eine Liste von Personen, auf die der aktuelle Nutzer Zugriffsrechte hat, gefiltert vom übergebenen Suchtext.
    /// </summary>
    /// <param name="searchDto">Suchobjekt, das Suchtext und Seiteneinstellungen enthält.</param>
    /// <returns>Eine mit dem übergebenen Suchtext seitenweise gefilterte Liste von Personen.</returns>
    [HttpPost("suche")]
    public async Task<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>> SearchPersonsAsync(
        [FromBody] SearchDTO searchDto)
    {
        // This list starts empty so that ApplyListPermissions can add Gast to it for guest-only
        // users. The same instance is then passed to the query as the type filter.
        List<PersonDTO.Personenarten> personenarten = [];
        if (!ApplyListPermissions(personenarten))
        {
            return TypedResults.Forbid();
        }

        var result = await manager.GetPersonsAsync(searchDto.Page, searchDto.PageSize, [], [], [], [], [], [], [],
            personenarten, [], [], [], [], [], [], [], [], [], [], [], [], [], [], null, "", SortType.ASC,
            searchDto.SearchText);
        return result.Ok(SerializerContext.PagedResultPersonDTO);
    }

    /// <summary>
    /// Erstellt einen neuen persistenten Datensatz <paramref name="person"/>.
    /// </summary>
    /// <param name="person">Das zu erstellende Objekt.</param>
    /// <returns>Das zweite Element bei <see cref="Task{T}"/>, das Objekt selbst, wenn die Erstellung funktioniert hat.</returns>
    [HttpPost(Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
    public override async Task<Results<JsonCreatedResult<PersonDTO>, BadRequest, ForbidHttpResult>> Post(
        [FromBody] PersonDTO person)
    {
        if (person == null)
            throw new ObjectIsNull();

        PrepareForAdd(person);

        return await base.Post(person);
    }

    /// <summary>
    /// Erstellt <paramref name="personsList"/> neue persistente Datensätze auf einmal.
    /// </summary>
    /// <param name="personsList">Die zu erstellenden Objekte.</param>
    [HttpPost("bulk")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    public async Task<Results<NoContent, ForbidHttpResult>> BulkPostAsync([FromBody] List<PersonDTO> personsList)
    {
        if (personsList == null)
            throw new ObjectIsNull();

        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdHinzufuegen))
        {
            return TypedResults.Forbid();
        }

        foreach (PersonDTO? person in personsList)
        {
            PrepareForAdd(person);
            await manager.AddAsync(person, ApiEnvironment.GetUserPrincipal());
        }

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Moves nested Standort, Abteilung and Region objects into their ID fields and clears the
    /// objects. An ID already set wins over the nested object's ID. Both data-source fields are
    /// marked as manual entry.
    /// </summary>
    private static void PrepareForAdd(PersonDTO person)
    {
        if (person.Standort is { } standort)
        {
            person.StandortId ??= standort.Id;
            // The nested object is cleared after its ID is taken, so only the foreign key goes on
            // to AddAsync.
            person.Standort = null;
        }

        if (person.Abteilung is { } abteilung)
        {
            person.AbteilungId ??= abteilung.Id;
            person.Abteilung = null;
        }

        if (person.Region is { } region)
        {
            person.RegionId ??= region.Id;
            person.Region = null;
        }

        person.ErstelltDatenquelle = GlobalEnums.Datenquelle.Manuell;
        person.GeaendertDatenquelle = GlobalEnums.Datenquelle.Manuell;
    }

    /// <summary>
    /// Ändert die Existenz des Datensatzes <paramref name="entity"/> auf der Datenbank.
    /// </summary>
    /// <param name="id">ID des Datensatzes, der manipuliert wird.</param>
    /// <param name="entity">Änderungen des Datensatzes.</param>
    /// <returns>Untergeordnetes Ergebnis des Web-Servers.</returns>
    public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id,
        [FromBody] PersonDTO entity)
    {
        if (entity == null)
            throw new ObjectIsNull();

        entity.GeaendertDatenquelle = GlobalEnums.Datenquelle.Manuell;
        return await base.Put(id, entity);
    }

    /// <summary>
    /// Ändert die Existenz der übergebenen <see cref="IEnumerable{T}"/> von <paramref name="dtoList"/> auf der Datenbank.
    /// </summary>
    /// <param name="dtoList">Eine Liste von DTO-Objekten, welche geändert werden.</param>
    public override async Task<NoContent> PutBulk([FromBody] IEnumerable<PersonDTO> dtoList)
    {
        return await base.PutBulk(dtoList.Select(dto =>
        {
            dto.GeaendertDatenquelle = GlobalEnums.Datenquelle.Manuell;
            return dto;
        }));
    }

    /// <summary>
    /// Markiert die Person aus <paramref name="taskDto"/> zum angegebenen Zeitpunkt als gelöscht.
    /// </summary>
    /// <param name="taskDto">Task-DTO für ID, Zeitstempel und sonstige Parameter.</param>
    /// <returns>Untergeordnetes Ergebnis des Web-Servers.</returns>
    [HttpPost("zeitGestLoeschen")]
    public async Task<Results<NoContent, ForbidHttpResult, NotFound<string>>> ScheduledDeletePersonAsync(
        [FromBody] PersonTaskDTO taskDto)
    {
        // A missing DTO or a missing timestamp is both treated as a null object. The pattern also
        // binds timeStamp as a non-null value for the call below.
        if (taskDto is not { TimeStamp: { } timeStamp })
            throw new ObjectIsNull();

        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdLoeschen))
        {
            return TypedResults.Forbid();
        }

        var person = await manager.GetByIdDtoAsync(taskDto.PersonId);
        if (person == null)
        {
            return TypedResults.NotFound($"The {nameof(Person)} record couldn't be found.");
        }

        // The target person is only looked up to confirm that it exists. NewPersonId itself is
        // passed on unchanged.
        if (taskDto.SchliessmedienHandling == PersonDTO.IdentificationMediaHandlingOnDelete.AssignToOtherPerson)
        {
            var newPerson = await manager.GetByIdDtoAsync(taskDto.NewPersonId);
            if (newPerson == null)
            {
                return TypedResults.NotFound($"The {nameof(Person)} record couldn't be found.");
            }
        }

        person.GeaendertDatenquelle = GlobalEnums.Datenquelle.Manuell;
        await manager.MarkPersonAsDeletedAsync(person, timeStamp, taskDto.SchliessmedienHandling, taskDto.NewPersonId,
            ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Zerstört den persistenten Datensatz mit der ID <paramref name="personId"/>.
    /// </summary>
    /// <param name="personId">Die ID des zu löschenden Objekts.</param>
    /// <param name="schliessmedienHandling">Schließmedien Handling.</param>
    /// <param name="newPersonId">Schließmedien zuzuweisende Person ID.</param>
    /// <returns>Das zweite Element bei <see cref="Task{T}"/> ist nur bei einem Fehler vorhanden.</returns>
    [HttpDelete("{personId}", Order = 10)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
    public async Task<Results<NoContent, NotFound<string>, ForbidHttpResult>> DeleteAsync(long personId,
        PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling = PersonDTO.IdentificationMediaHandlingOnDelete.ThrowIfAssigned,
        long? newPersonId = null)
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdLoeschen))
        {
            return TypedResults.Forbid();
        }

        var person = await manager.GetByIdExternalAsync(personId);
        if (person == null)
        {
            return TypedResults.NotFound($"The {nameof(Person)} record couldn't be found.");
        }

        Person? newPerson = null;
        // With AssignToOtherPerson, a missing newPersonId and an unknown ID both give 404. The
        // assignment inside the condition only runs when an ID is present, so newPerson stays null
        // for other handling modes.
        if (schliessmedienHandling == PersonDTO.IdentificationMediaHandlingOnDelete.AssignToOtherPerson &&
            (!newPersonId.HasValue || (newPerson = await manager.GetByIdExternalAsync(newPersonId.Value)) == null))
        {
            return TypedResults.NotFound($"The {nameof(Person)} record couldn't be found.");
        }

        person.GeaendertDatenquelle = GlobalEnums.Datenquelle.Manuell;
        // The ID is taken from the loaded entity, not from the raw newPersonId, so only a person
        // that resolved through GetByIdExternalAsync is passed on.
        await manager.DeleteAsync(person, schliessmedienHandling, newPerson?.Id, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Zerstört eine bestimmte Menge von persistenten Datensätzen. Personen mit Zuweisungen werden nicht in den Löschvorgang einbezogen.
    /// </summary>
    /// <param name="personIds">Die IDs der zu löschenden Objekte.</param>
    [HttpDelete]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, MediaTypeNames.Application.Json)]
    public async Task<Results<JsonOkResult<DeleteRangeResultDTO>, ForbidHttpResult>> DeleteRangeAsync(
        HashSet<long> personIds)
    {
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdLoeschen))
        {
            return TypedResults.Forbid();
        }

        SortedList<long, Person> personsFound = await manager.GetByIdsExternalAsync(personIds);
        // If none of the IDs resolve, the request still counts as success, and every requested ID
        // is reported as not found.
        if (personsFound.Count < 1)
        {
            // No rights on existing IDs or already deleted => simulate success
            return TypedResults.Ok(new DeleteRangeResultDTO([], personIds, [], new Dictionary<long, StandardErrorDto>()),
                SerializerContext.DeleteRangeResultDTO);
        }

        // Copy the requested IDs before ExceptWith, so that personIds itself is not changed. For
        // example, requesting {1,2,3} when only 1 and 3 are found gives {2}.
        HashSet<long> personIdsNotFound = [..personIds];
        personIdsNotFound.ExceptWith(personsFound.Keys);

        // People with assignments are not deleted. They come back in PersonIdsWithAssignments, and
        // the per-person errors are turned into localized DTOs below.
        var delRangeResult = await manager.DeletePersonsWithoutAssignmentsAsync(personsFound.Values.AsReadOnlyList(),
            GlobalEnums.Datenquelle.Manuell, ApiEnvironment.GetUserPrincipal());

        Dictionary<long, StandardErrorDto> personIdsWithErrors =
            delRangeResult.PersonIdsWithErrors.ToDictionary(kvp => kvp.Key,
                kvp => new StandardErrorDto(kvp.Value, ApiEnvironment.Loc, false));
        
        var result = new DeleteRangeResultDTO(delRangeResult.PersonIdsDeleted, personIdsNotFound,
            delRangeResult.PersonIdsWithAssignments, personIdsWithErrors);

        return TypedResults.Ok(result, SerializerContext.DeleteRangeResultDTO);
    }

    /// <summary>
    /// The inherited delete by ID is hidden and always forbids. Deletion must choose how assigned
    /// media are handled, which DeleteAsync does.
    /// </summary>
    [NonAction]
    public override Task<Results<NoContent, ForbidHttpResult>> Delete(long id)
    {
        return Task.FromResult<Results<NoContent, ForbidHttpResult>>(TypedResults.Forbid());
    }

    /// <summary>
    /// Erstellt eine CSV-Datei bestehend aus einer Liste von Personen. Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenExportieren"/>.
    /// </summary>
    /// <remarks>Siehe <seealso cref="PersonDTO.ListQueryParameters"/> für eine Beschreibung der unterstützten Parameter.</remarks>
    /// <param name="queryParameters">Suchobjekt, das Filtereinstellungen enthält.</param>
    /// <param name="separator">Spaltentrennzeichen der CSV-Datei.</param>
    /// <param name="qualifier">Zeichenkettenummrandung innerhalb der CSV-Datei.</param>
    /// <param name="withColumnHeader">Soll die Kopfzeile mit den Bezeichnungen exportiert werden?</param>
    /// <param name="cancellationToken">Wird <see langword="true"/> zurückgegeben, so soll der Vorgang abgebrochen werden.</param>
    /// <returns>Das Ergebnis des Web-Servers, enthaltend die CSV-Datei.</returns>
    [HttpGet("csvExport")]
    [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "text/csv; charset=utf-8")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenExportieren)]
    public async Task<FileContentHttpResult> CsvExportAsync(
        [FromQuery] PersonDTO.ListQueryParameters queryParameters,
        [FromQuery] string separator, [FromQuery] string qualifier, [FromQuery] bool withColumnHeader,
        CancellationToken cancellationToken = default)
    {
        // Invariant culture keeps number and date formatting in the file independent of the
        // caller's locale. This sets the culture for the rest of the current async flow.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        // Page 0 with PageSize 0 is passed so that the export covers the whole filtered result
        // rather than a single page.
        queryParameters.Page = 0;
        queryParameters.PageSize = 0;
        var result = await manager.GetPersonsAsync(queryParameters);

        var resultInfo = await CsvExportWorker.PerformExportAsync(ApiEnvironment,
            FeldsteuerungDTO.FeldsteuerungObjektId.Person, GlobalEnums.SystemEreignis.ExportPersonen, manager,
            result.Data, separator, qualifier, withColumnHeader, false, cancellationToken);

        return resultInfo;
    }

    /// <summary>
    /// Erstellt eine PDF-Datei bestehend aus einer Liste von Personen. Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenExportieren"/>.
    /// </summary>
    /// <remarks>Siehe <seealso cref="PersonDTO.ListQueryParameters"/> für eine Beschreibung der unterstützten Parameter.</remarks>
    /// <param name="queryParameters">Suchobjekt, das Filtereinstellungen enthält.</param>
    /// <param name="separator">Spaltentrennzeichen der CSV-Datei.</param>
    /// <param name="qualifier">Zeichenkettenummrandung innerhalb der CSV-Datei.</param>
    /// <param name="withColumnHeader">Soll die Kopfzeile mit den Bezeichnungen exportiert werden?</param>
    /// <param name="cancellationToken">Wird <see langword="true"/> zurückgegeben, so soll der Vorgang abgebrochen werden.</param>
    /// <returns>Das Ergebnis des Web-Servers, enthaltend die PDF-Datei.</returns>
    [HttpGet("pdfExport")]
    [ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, MediaTypeNames.Application.Pdf)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenExportieren)]
    public async Task<FileContentHttpResult> PdfExportAsync([FromQuery] PersonDTO.ListQueryParameters queryParameters,
        [FromQuery] string separator, [FromQuery] string qualifier, [FromQuery] bool withColumnHeader,
        CancellationToken cancellationToken = default)
    {
        // Same as the CSV export: invariant formatting and no paging. Of separator, qualifier and
        // withColumnHeader, only qualifier is passed to the PDF worker.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

        queryParameters.Page = 0;
        queryParameters.PageSize = 0;
        var result = await manager.GetPersonsAsync(queryParameters);

        var resultInfo = await PdfExportWorker.PerformExportAsync(ApiEnvironment,
            FeldsteuerungDTO.FeldsteuerungObjektId.Person, GlobalEnums.SystemEreignis.ExportPersonen, manager,
            result.Data, qualifier, false, cancellationToken);

        return resultInfo;
    }

    /// <summary>
    /// Importiert eine binäre CSV-Datei, gefolgt von einer binären .schl-Datei. Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenImportieren"/>.
    /// </summary>
    /// <param name="separator">Spaltentrennzeichen der CSV-Datei.</param>
    /// <param name="qualifier">Zeichenkettenummrandung innerhalb der CSV-Datei.</param>
    /// <param name="withColumnHeader">Enthält die CSV-Datei Spaltenüberschriften?</param>
    /// <param name="body">CSV-Inhalt zum Importieren.</param>
    /// <param name="cancellationToken">Importvorgang abbrechen?</param>
    [HttpPost("csvImport")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    public async Task<Results<JsonOkResult<ImportResultDTO>, ForbidHttpResult>> CsvImportAsync(string separator,
        string qualifier, bool withColumnHeader, IFormFile body, CancellationToken cancellationToken)
    {
        if (!CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenImportieren))
        {
            return TypedResults.Forbid();
        }

        PersonCsvImportManager csvImportManager = new(ApiEnvironment);
        var systemeinstellungen =
            await ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenAsync();

        var resultInfo = await CsvImportWorker.PerformImportAsync(ApiEnvironment,
            FeldsteuerungDTO.FeldsteuerungObjektId.Person, GlobalEnums.SystemEreignis.ImportPersonen,
            csvImportManager, body, separator, qualifier, withColumnHeader,
            43, 1,
            (personalnummer) =>
            {
                // An empty number gives null, so that row has no existing match to look up.
                if (string.IsNullOrEmpty(personalnummer))
                {
                    return null;
                }

                // Must pad the same way IsPersonalnummerInUseAsync does, so that "42" finds the
                // stored "0000000042".
                if (systemeinstellungen.PersonalnummerLeadingZeros)
                {
                    personalnummer = personalnummer.PadLeft(10, '0');
                }

                return csvImportManager.GetByPersonalnummerDto(personalnummer);
            }, !systemeinstellungen.PersonalnummerAutoIncrement,
            $"{ApiEnvironment.Loc.ValueForKey(L10n.Personen)} {ApiEnvironment.Loc.ValueForKey(L10n.CsvImport)}",
            async (entity, userIdString) =>
            {
                entity.ErstelltDatenquelle = GlobalEnums.Datenquelle.Csv;
                entity.GeaendertDatenquelle = GlobalEnums.Datenquelle.Csv;

                await csvImportManager.AddAsync(entity, userIdString, false);
            },
            async (entityDto, userIdString) =>
            {
                entityDto.GeaendertDatenquelle = GlobalEnums.Datenquelle.Csv;
                
                await csvImportManager.UpdateAsync(entityDto.Id, entityDto, true, userIdString, false);
            }, cancellationToken);

        // The pre-cache counter changes only when the import added, deleted or updated at least
        // one entry, and it changes by the total of all three.
        var changeCount = resultInfo.AddedEntries + resultInfo.DeletedEntries + resultInfo.UpdatedEntries;
        if (changeCount > 0)
        {
            var preCacheManager = ApiEnvironment.ResolveService<IPreCacheCounterManager>();
            preCacheManager.ChangePreCacheCounter(Person.GetFeldsteuerungObjektId(), changeCount,
                ApiEnvironment.GetUserPrincipal());
        }

        return TypedResults.Ok(resultInfo, SerializerContext.ImportResultDTO);
    }

    /// <summary>
    /// Ergebnisvorschau einer Filterzuweisung beim Verwalten von Mandanten. Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenBearbeiten"/>.
    /// </summary>
    /// <param name="filterDto">Ein Objekt, bestehend aus einer Liste von Filtereinträgen, mit einer zusätzlichen Mandanten-ID.</param>
    /// <param name="page">Seite der zu verwendenden Datensätze, beginnend bei 0.</param>
    /// <param name="pageSize">Die Anzahl der zu erhaltenen Objekte.</param>
    /// <param name="sortBy">Der Name des Attributes, nach welchem die Suchergebnisse sortiert werden sollen.</param>
    /// <param name="sort">Die Sortierrichtung: Auf- oder absteigend.</param>
    [HttpPost("previewMandantenFilter")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.MandantenBearbeiten)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    public async Task<Results<JsonOkResult<PagedResult<PersonDTO>>, ForbidHttpResult>> PreviewMandantenFilter(
        [FromBody] FilterDTO<PersonDTO.MandantenFilterFeldId> filterDto,
        [FromQuery] int page = 0, [FromQuery] int pageSize = 10, [FromQuery] string sortBy = nameof(BaseDataFields.Id),
        [FromQuery] SortType sort = SortType.ASC)
    {
        // On top of the MandantenBearbeiten attribute, this preview also needs permission to
        // display people.
        if (!CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen))
        {
            return TypedResults.Forbid();
        }

        var query = await manager.GetQueryableByFilterAsync(filterDto.MandantenId, filterDto.Filter);
        var pagedResult = await manager.ToPagedDtosAsync(query, page, pageSize, sortBy, sort);
        return pagedResult.Ok(TypeInfoPagedResult);
    }

    /// <summary>
    /// Ermittelt die minimal für die Anzeige benötigten Daten zu den angegebenen IDs. Diese Funktion verwendet keine Paginierung und kann für Datasets verwendet werden, welche
    /// auf eine bestimmte Weise gefiltert werden.
    /// Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen"/>.
    /// </summary>
    /// <param name="ids">IDs, zu denen die entsprechenden Adressen ermittelt werden sollen.</param>
    /// <param name="personenarten">Liste der Personenarten, die gefiltert werden sollen.</param>
    [HttpGet("displayData")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, MediaTypeNames.Application.Json)]
    public async Task<Results<JsonOkResult<List<PersonDisplayDataDTO>>, JsonForbidResult<StandardErrorDto>>>
        GetDisplayDataAsync([FromQuery, Required] HashSet<long> ids, [FromQuery] List<PersonDTO.Personenarten>? personenarten = null)
    {
        // Null becomes an empty list so that ApplyListPermissions can narrow it to Gast. A null
        // list would be refused for guest-only users.
        personenarten ??= [];
        if (!ApplyListPermissions(personenarten))
        {
            return TypedResults.Forbid(SerializerContext.StandardErrorDto,
                ApiEnvironment.Loc);
        }

        var results = await manager.GetDisplayDataAsync(ids, personenarten);

        return TypedResults.Ok(results, SerializerContext.ListPersonDisplayDataDTO);
    }

    /// <summary>
    /// Überprüft, ob die übergebene Externe Kennung schon von einer (anderen) Person verwendet wird.
    /// Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen"/>.
    /// </summary>
    /// <param name="query">Eine Datenstruktur bestehend aus der zu überprüfenden Externen Kennung, und optional, der zu überspringenden Person.</param>
    /// <param name="cancellationToken">Wird <see langword="true"/> zurückgegeben, so soll der Vorgang abgebrochen werden.</param>
    [HttpPost("exists/ExternalIdentifier")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsExternalIdentifierInUseAsync(
        UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // The lookup is limited by the tenant filter, so only matches visible under the current
        // tenant count as in use.
        var id = await manager.EntityDbSet.GetIdWithFilterAsync(e => e.ExternalIdentifier == query.QueriedValue,
            manager.GetMandantFilter(), cancellationToken);

        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOString);
    }

    /// <summary>
    /// Überprüft, ob die übergebene Personalnummer schon von einer (anderen) Person verwendet wird.
    /// Benötigt die Berechtigung <see cref="BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen"/>.
    /// </summary>
    /// <param name="query">Eine Datenstruktur bestehend aus der zu überprüfenden Personalnummer, und optional, der zu überspringenden Person.</param>
    /// <param name="cancellationToken">Wird <see langword="true"/> zurückgegeben, so soll der Vorgang abgebrochen werden.</param>
    [HttpPost("exists/Personalnummer")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsPersonalnummerInUseAsync(
        UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // The number is padded to 10 digits with zeros before the lookup, but the result echoes
        // the value as it was sent. Strings of 10 or more characters are left as they are.
        var personalnummer = query.QueriedValue;
        var systemeinstellungen =
            await ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungenAsync();
        if (systemeinstellungen.PersonalnummerLeadingZeros)
        {
            personalnummer = personalnummer.PadLeft(10, '0');
        }

        var id = await manager.EntityDbSet.GetIdWithFilterAsync(e => e.Personalnummer == personalnummer,
            manager.GetMandantFilter(), cancellationToken);

        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOString);
    }

    /// <summary>
    /// Returns true when the caller may list people. Full display permission allows every type.
    /// Check-in/check-out permission alone is limited to guests: an empty list is filled with Gast
    /// in place, so the filter the caller passes on to the query is narrowed. Any other list,
    /// including null, is refused.
    /// </summary>
    private bool ApplyListPermissions(List<PersonDTO.Personenarten>? personenarten)
    {
        if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return true;
        }

        if (CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
                .HotelverwaltungCheckInCheckOut))
        {
            // Short-circuit if user can't use other person types and didn't specify Gast explicitly
            if (personenarten != null && personenarten.Count == 0)
            {
                // The list is changed in place on purpose, because the caller then passes this
                // same list to GetPersonsAsync. Building a new list here would drop the guest
                // restriction from the query.
                personenarten.EnsureCapacity(1);
                personenarten.Add(PersonDTO.Personenarten.Gast);
            }
            else if (personenarten == null || personenarten.Count != 1 ||
                     personenarten[0] != PersonDTO.Personenarten.Gast)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// A single person is shown with full display permission, or when the record is a guest and the
    /// user has check-in/check-out permission. A null DTO does not match the pattern and falls
    /// through to false.
    /// </summary>
    protected override bool CheckBenutzergruppenBerechtigungGetById(PersonDTO entityDto)
    {
        if (CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
        {
            return true;
        }

        if (entityDto is { Personenart: PersonDTO.Personenarten.Gast } &&
            CheckBenutzergruppenBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId
                .HotelverwaltungCheckInCheckOut))
        {
            return true;
        }

        return false;
    }
}
