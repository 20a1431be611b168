using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Attributes.Validation;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Results = Microsoft.AspNetCore.Http.HttpResults.Results<blueControlAPI.Helper.HttpResults.JsonOkResult<blueControlAPI.Helper.PagedResult<blueControlAPI.Datamodell.DTO.TransaktionDTO>>, Microsoft.AspNetCore.Http.HttpResults.ForbidHttpResult>;
// ReSharper disable UnusedType.Global

namespace blueControlAPI.ApiControllers;

/// <summary>
/// Provides API endpoints for managing transactions related to device authorization logs.
/// </summary>
[ApiController]
[Route("api/transaktionen")]
public sealed class TransaktionenController(IApiEnvironment apiEnv, ITransaktionenManager manager)
    : ReadUpdateController<Transaktion, TransaktionDTO>(
        apiEnv, 
        manager, 
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenAnzeigen,
        BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben)
{
    /// <summary>
    /// Kept as a field for the transaction-specific queries; the base class only holds the general
    /// manager.
    /// </summary>
    private readonly ITransaktionenManager _manager = manager;

    /// <summary>
    /// Gets the JSON type information for <see cref="TransaktionDTO"/>.
    /// </summary>
    protected override JsonTypeInfo<TransaktionDTO> TypeInfoSingleResult =>
        SerializerContext.TransaktionDTO;

    /// <summary>
    /// Gets the JSON type information for PagedResult&lt;TransaktionDTO&gt;.
    /// </summary>
    protected override JsonTypeInfo<PagedResult<TransaktionDTO>> TypeInfoPagedResult =>
        SerializerContext.PagedResultTransaktionDTO;

    /// <summary>
    /// Gets the JSON type information for <see cref="List{TransaktionDTO}"/>.
    /// </summary>
    protected override JsonTypeInfo<List<TransaktionDTO>> TypeInfoListResult =>
        SerializerContext.ListTransaktionDTO;
    
    /// <summary>
    /// Returns a matching list of transactions based on the provided filter parameters.
    /// </summary>
    /// <param name="transaktionen">A list of transaction types to filter by.</param>
    /// <param name="aktoren">A list of actor IDs to filter by.</param>
    /// <param name="tuerKomponenten">A list of door component IDs to filter by.</param>
    /// <param name="tueren">A list of door IDs to filter by.</param>
    /// <param name="standorte">A list of location IDs to filter by.</param>
    /// <param name="schliessmedien">A list of media IDs to filter by.</param>
    /// <param name="benutzer">A list of user IDs to filter by.</param>
    /// <param name="status">A list of transaction statuses to filter by.</param>
    /// <param name="sortBy">The column name to sort the results by.</param>
    /// <param name="sort">The sorting direction ('asc' or 'desc').</param>
    /// <param name="page">The page number for pagination.</param>
    /// <param name="pageSize">The number of items per page for pagination.</param>
    /// <returns>A paged result containing the filtered list of transactions.</returns>
    [HttpGet(Order = 1)]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    public async Task<Results> GetItemsAsync(
        [FromQuery(Name = "Transaktionen")] List<long> transaktionen,
        [FromQuery(Name = "Aktoren")] List<long> aktoren,
        [FromQuery(Name = "Tuerkomponenten")] List<long> tuerKomponenten,
        [FromQuery(Name = "Tueren")] List<long> tueren,
        [FromQuery(Name = "Standorte")] List<long> standorte,
        [FromQuery(Name = "Schliessmedien")] List<long> schliessmedien,
        [FromQuery(Name = "Benutzer")] List<long> benutzer,
        [FromQuery(Name = "Status")] List<TransaktionsStatus> status,
        string sortBy,
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // Empty query lists come in as empty lists, not null. The manager arguments that follow
        // (false, empty list, null, two empty strings) are fixed and cannot be set by the caller.
        // A missing sortBy becomes an empty string, and sort is turned into a sort type even when
        // it is null.
        return CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen)
                   ? TypedResultsMethods.Ok(await _manager.GetItemsAsync(page, pageSize,
                       transaktionen,
                       aktoren, tuerKomponenten, tueren, 
                       standorte,
                       benutzer,
                       schliessmedien, status, false, [], null, "", "", sortBy ?? "", sort.ToSortType()
                   ), TypeInfoPagedResult)
                   : TypedResults.Forbid();
    }

    /// <summary>
    /// Gets a page of transactions based on the provided statuses, filtering options, and whether to only include unfinalized transactions.
    /// </summary>
    /// <param name="berechtigungen">A list of requesting user's permission Ids.</param>
    /// <param name="nuroffen">If true, only retrieves transactions that are not finalized.</param>
    /// <returns>
    /// A paginated result containing transactions that match the specified criteria.
    /// </returns>
    [HttpGet("transaktionenStatus")]
    [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
    public Results GetTransaktionenStatus(
        [FromQuery(Name = "Transaktionen")] List<long> transaktionen,
        [FromQuery(Name = "Berechtigungen")] List<long> berechtigungen,
        [FromQuery(Name = "Schliessmedien")] List<long> schliessmedien,
        [FromQuery(Name = "Nuroffen")] bool nuroffen) =>
        CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen)
            ? TypedResultsMethods.Ok(_manager.GetTransaktionenStatus(transaktionen, berechtigungen, schliessmedien, nuroffen), TypeInfoPagedResult)
            : TypedResults.Forbid();
    
    
    /// <summary>
    /// Calculates the local VN command size that is needed to execute
    /// external access event transactions locally within a defined time interval.
    /// </summary>
    /// <param name="ids">The list of IDs to calculate the memory size for.</param>
    /// <returns>
    /// Returns a list of DTOs containing the required command size per controller.
    /// Returns a NotFound response if no fitting controller could be found.
    /// </returns>
    [HttpPost("calculateLocalVnCommandSizes")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben)]
    public async Task<Results<JsonOkResult<List<VnBefehlLocalDTO>>, NotFound>>
        CalculateLocalVnCommandSizesAsync([FromBody, Required] List<long> ids)
    {
        // Duplicates are removed so that the count check below compares distinct ids. For example,
        // [5, 5, 7] gives 2 ids, and 2 found transactions pass the check.
        var uniqueIds = ids.ToHashSet();

        // A SortedList keyed by id, so the manager gets the transactions in ascending id order,
        // whatever order the request used.
        SortedList<long, Transaktion> transaktions = await _manager.GetByIdsExternalAsync(uniqueIds);
        
        // The whole request fails with 404 if even one id is missing, so sizes are never worked
        // out for only part of a set. An empty list gives 0 = 0 and goes on with no transactions.
        if (transaktions.Count != uniqueIds.Count) return TypedResults.NotFound();
        
        // Resolved only after the lookup succeeds, so a 404 does not create the local command
        // manager.
        var vnBefehleManager = ApiEnvironment.ResolveService<IVnBefehleLocalManager>();

        List<VnBefehlLocalDTO> newEntities = await vnBefehleManager.CalculateLocalVnCommandSizesAsync(transaktions.Values.AsReadOnly());

        return TypedResultsMethods.Ok(newEntities, SerializerContext.ListVnBefehlLocalDTO);
    }
    
    /// <summary>
    /// Creates and links local VN commands in an external database based on the specified transactions and valid until date/time. Once created the record needs to be finalized to take effect immediately.
    /// </summary>
    /// <param name="ids">A list of IDs containing the transaction identifiers to be processed.</param>
    /// <param name="validUntil">The valid until date/time for computing the command size.</param>
    /// <returns>
    /// Returns a list of created <see cref="VnBefehlLocalDTO"/> objects if all transactions are successfully queued.
    /// Returns a NotFound result if any transaction cannot be found.
    /// </returns>
    [HttpPost("createLinkedLocalVnCommands")]
    [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
    [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben)]
    public async Task<Results<JsonOkResult<List<VnBefehlLocalDTO>>, NotFound>>
        CreateLinkedLocalVnCommandsAsync([FromBody, Required] List<long> ids, 
            [FromQuery, Required, DateTimeIsInRangeAroundNow(2 * TimeSpan.TicksPerHour, 32 * TimeSpan.TicksPerDay - 1)] DateTime validUntil)
    {
        // Same duplicate removal as when sizing, so that the count check below compares distinct
        // ids.
        var uniqueIds = ids.ToHashSet();

        // Loads the transactions in ascending id order; creation works on this set and not on the
        // raw request order.
        SortedList<long, Transaktion> transaktions = await _manager.GetByIdsExternalAsync(uniqueIds);
        
        // Nothing is created unless every requested transaction exists. This stops a linked
        // command set from being built with gaps.
        if (transaktions.Count != uniqueIds.Count) return TypedResults.NotFound();
        
        var vnBefehleLocalManager = ApiEnvironment.ResolveService<IVnBefehleLocalManager>();

        // The current user principal is recorded as the creator. The trailing true is passed
        // unchanged to the manager.
        List<VnBefehlLocal> newEntities = await vnBefehleLocalManager.CreateLinkedLocalVnCommandsAsync(
            transaktions.Values.AsReadOnly(),
            validUntil, 
            ApiEnvironment.GetUserPrincipal(), true);

        // The new entities are read again as DTOs by id, so the response shows the stored state
        // and not the objects held in memory.
        List<VnBefehlLocalDTO> newDtos =
            await vnBefehleLocalManager.GetByIdsDtoAsync(newEntities.Select(e => e.Id).ToHashSet());
        
        return TypedResultsMethods.Ok(newDtos, SerializerContext.ListVnBefehlLocalDTO);
    }
}
