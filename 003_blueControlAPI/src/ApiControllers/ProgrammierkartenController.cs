/*
 * Exposes HTTP endpoints for programming cards on top of the generic CRUD controller. Every action
 * first checks a user-group permission, either with CheckBenutzergruppenBerechtigung at its start
 * or with a CheckBerechtigung attribute. It then hands the work to IProgrammierkartenManager,
 * usually together with the current user principal, and serializes the result through the
 * source-generated JSON metadata in SerializerContext. Adding a card runs inside one database
 * transaction, so creating the card and assigning it to the calling user either both commit or
 * both roll back.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Controller
/// Hier werden die Aufrufe von außen ausgelesen (Frontend (blueControl), Fingerprint-Leser, ...)
/// Der Controller wir nur für Programmierkarten verwendet
/// </summary>
[Route("api/programmierkarte")]
[ApiController]
public sealed class ProgrammierkartenController : CRUDController<Programmierkarte, ProgrammierkarteDTO>
{
    #region Constructor

    /// <summary>
    /// Typed reference to the same manager object that is passed to the base constructor; the
    /// card-specific operations below are called through it.
    /// </summary>
    private readonly IProgrammierkartenManager _manager;

    /// <summary>
    /// The base receives the add, view and edit permission ids, and the last two arguments are both
    /// the edit permission.
    /// </summary>
    public ProgrammierkartenController(IApiEnvironment apiEnv, IProgrammierkartenManager manager) : base(apiEnv, manager,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenHinzufuegen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenBearbeiten,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenBearbeiten)
    {
        _manager = manager;
    }

    #endregion

    #region Base Methods Override

    /// <summary>
    /// These overrides tell the base which source-generated serializer metadata to use for single,
    /// paged and list responses of ProgrammierkarteDTO.
    /// </summary>
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<ProgrammierkarteDTO> TypeInfoSingleResult => SerializerContext.ProgrammierkarteDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<ProgrammierkarteDTO>> TypeInfoPagedResult => SerializerContext.PagedResultProgrammierkarteDTO;
    protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<List<ProgrammierkarteDTO>> TypeInfoListResult => SerializerContext.ListProgrammierkarteDTO;


    /// <summary>
    /// Gibt die formatierte Liste der Programmierkarten zurück (GET: api/programmierkarte)
    /// </summary>
    /// <returns></returns>
    [HttpGet(Order = 1)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public Results<JsonOkResult<PagedResult<ProgrammierkarteDTO>>, ForbidHttpResult> GetItems([FromQuery(Name = "benutzer")] List<long> benutzer, [FromQuery(Name = "depot")] List<long> depot, [FromQuery(Name = "defekt")] List<long> defekt, [FromQuery(Name = "gesperrt")] List<long> gesperrt, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
    {
        // Returns 403 through Forbid before the manager is touched if the caller's group lacks the
        // view permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
            return TypedResults.Forbid();

        // The four id lists filter by user, depot, defect and locked state. A null sortBy becomes
        // an empty string, and the sort text is converted by SortHelper.ToSortType before paging.
        var result = _manager.GetItems(page, pageSize, benutzer, depot, defekt, gesperrt, sortBy ?? "", SortHelper.ToSortType(sort));

        return result.Ok(TypeInfoPagedResult);
    }

    #endregion

    #region Controller Extensions

    /// <summary>
    /// Liest Informationen einer Programmierkarte aus und gibt das Ergebnis zurück (GET: api/programmierkarte/programmierkarteReading)
    /// </summary>
    /// <returns></returns>
    [HttpGet("programmierkarteReading")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<Results<JsonOkResult<ProgrammierkarteDTO>, ForbidHttpResult>> ProgrammierkarteEinlesenAsync()
    {
        // Reading a card is guarded by the add permission, not the view permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdHinzufuegen))
            return TypedResults.Forbid();

        // The manager performs the actual reading for the current principal; the controller only
        // wraps the returned DTO in a 200 response.
        var result = await _manager.ProgrammierkarteEinlesenAsync(ApiEnvironment.GetUserPrincipal());

        return result.Ok(TypeInfoSingleResult);
    }


    /// <summary>
    /// Fügt eine Programmierkarte hinzu (POST: api/programmierkarte/add)
    /// </summary>
    /// <param name="programmierkarteDto">DTO-Objekt</param>
    /// <returns></returns>
    [HttpPost("add")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenHinzufuegen)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    public async Task<JsonCreatedResult<ProgrammierkarteDTO>> AddProgrammierkarteAsync(ProgrammierkarteDTO programmierkarteDto)
    {
        // The transaction is opened on the shared DbContext before mapping, so that AddAsync and
        // the later user assignment write inside the same transaction.
        var transaction = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();

        try
        {
            // The incoming DTO is mapped to a new entity; AddAsync below persists this entity
            // object.
            var entity = ApiEnvironment.Mapper.Map<Programmierkarte>(programmierkarteDto);

            await _manager.AddAsync(entity, ApiEnvironment.GetUserPrincipal());

            // Wenn der angemeldete Benutzer keiner Programmierkarte zugeordnet wurde, die
            // neue Programmierkarte dem Angemeldeten zuordnen
            var currentUser = ApiEnvironment.GetUser();

            // GetUser can yield null, and in that case no assignment is attempted and the card is
            // created unassigned.
            if (currentUser != null)
            {
                // Only a user who has no card yet receives the new one; a user who already holds a
                // card keeps it. This step uses entity.Id, so AddAsync must have set the id by
                // this point.
                if (!currentUser.ProgrammierkarteId.HasValue)
                    await _manager.ProgrammierkarteBenutzerZuordnungAsync(entity.Id, currentUser.Id, ApiEnvironment.GetUserPrincipal());
            }

            // The commit happens only after both the insert and the optional assignment have
            // succeeded.
            await transaction.CommitAsync();

            // The Location header points to GetById with the new id. The response body is the
            // request DTO as received, not a fresh mapping of the saved entity.
            return TypedResults.Created(Url.Action(nameof(GetById), new { id = entity.Id }), programmierkarteDto, TypeInfoSingleResult);
        }
        catch
        {
            // Any exception undoes the insert and the assignment, then is rethrown unchanged for
            // the caller's error handling.
            await transaction.RollbackAsync();

            throw;
        }
        finally
        {
            // The transaction is disposed on every path, whether it was committed or rolled back.
            if (transaction is not null)
                await transaction.DisposeAsync();
        }
    }


    /// <summary>
    /// Markiert ein Programmierkartenobjekt als defekt (PUT: api/programmierkarte/programmierkarteMarkAsDefect)
    /// </summary>
    /// <param name="id">Programmierkartenobjekt Id</param>
    /// <returns></returns>
    [HttpPut("programmierkarteMarkAsDefect")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<Results<NoContent, ForbidHttpResult>> ProgrammierkarteDefektMarkierenAsync(long id)
    {
        // Marking a card as defective requires the edit permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            return TypedResults.Forbid();

        // Only the card id and the principal are passed; the manager loads the card and changes
        // its state.
        await _manager.ProgrammierkarteDefektMarkierenAsync(id, ApiEnvironment.GetUserPrincipal());

        // A successful change answers 204 with no body.
        return TypedResults.NoContent();
    }


    /// <summary>
    /// Versetzt den Status einer Programmierkarte zurück auf Depot (PUT: api/programmierkarte/programmierkarteToDepot)
    /// </summary>
    /// <param name="id">Programmierkartenobjekt Id</param>
    /// <returns></returns>
    [HttpPut("programmierkarteToDepot")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<Results<NoContent, ForbidHttpResult>> ProgrammierkarteToDepotAsync(long id)
    {
        // Moving a card back to the depot requires the edit permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            return TypedResults.Forbid();

        // Die Programmierkarte wird gewaltsam ins Depot verschoben (auch wenn die Karte als Defekt markiert ist)
        await _manager.ProgrammierkarteToDepotAsync(id, ApiEnvironment.GetUserPrincipal(), true);

        // A successful move answers 204 with no body.
        return TypedResults.NoContent();
    }


    /// <summary>
    /// Einem Benutzer wird eine Programmierkarte zugeordnet (PUT: api/programmierkarte/programmierkarteBenutzerZuordnen)
    /// </summary>
    /// <param name="programmierkarteId">Id des Programmierkartenobjektes</param>
    /// <param name="benutzerId">Benutzer Id</param>
    /// <returns></returns>
    [HttpPut("programmierkarteBenutzerZuordnen")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<Results<NoContent, ForbidHttpResult>> ProgrammierkarteBenutzerZuordnungAsync(long programmierkarteId, long benutzerId)
    {
        // Assigning a card to a user requires the edit permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            return TypedResults.Forbid();

        // This is the same manager call that AddProgrammierkarteAsync uses to give a new card to
        // its creator.
        await _manager.ProgrammierkarteBenutzerZuordnungAsync(programmierkarteId, benutzerId, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }


    /// <summary>
    /// Sperrt eine Programmierkarte (PUT: api/programmierkarte/programmierkarteLock)
    /// </summary>
    /// <param name="id">Programmierkartenobjekt Id</param>
    /// <returns></returns>
    [HttpPut("programmierkarteLock")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<Results<NoContent, ForbidHttpResult>> ProgrammierkarteSperrenAsync(long id)
    {
        // Locking a card requires the edit permission.
        if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdBearbeiten))
            return TypedResults.Forbid();

        // The manager locks the card identified by id for the current principal.
        await _manager.ProgrammierkarteSperrenAsync(id, ApiEnvironment.GetUserPrincipal());

        return TypedResults.NoContent();
    }


    /// <summary>
    /// Prüft, ob eine Programmierkarte bereits WHU Id nutzt (POST: api/programmierkarte/exists/LanbeNex)
    /// </summary>
    /// <param name="query">Einfache Suchanfrage, siehe <see cref="UniqueCheckRequestDTO{TValue}"/></param>
    /// <returns></returns>
    [HttpPost("exists/LanbeNex")]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.ProgrammierkartenAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<uint>>> IsLanbeNexInUseAsync(UniqueCheckRequestDTO<uint> query, CancellationToken cancellationToken)
    {
        // The first element of the returned tuple is discarded; only the second is used to build
        // the uniqueness answer. The cancellation token from the request is passed through to the
        // lookup.
        var (_, result) = await _manager.CheckLanbenexIsInUseAsync(query.QueriedValue, cancellationToken);

        // FromOptional pairs the queried value with the lookup result and serializes it with the
        // UInt32 metadata.
        return UniqueCheckResultDTO.FromOptional(query.QueriedValue, result).Ok(SerializerContext.UniqueCheckResultDTOUInt32);
    }

    #endregion
}
