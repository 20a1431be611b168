using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.ApiControllers;

/// <summary>
/// API-Controller zum Importieren von BDE-Daten
/// </summary>
/// <exception cref="ObjectIsNull"></exception>
[ApiController, Route("api/bdeImport")]
public sealed class BdeImportController : FrontendControllerBase
{
    private readonly IBdeImportWorker _bdeImportWorker;

    /// <summary>
    /// Initialisiert eine neue Instanz der Klasse <see cref="BdeImportController"/>.
    /// </summary>
    /// <param name="apiEnv">Ein zu verwendendes <see cref="IApiEnvironment"/>-Environment, das an die Basisklasse weitergegeben wird.</param>
    /// <param name="worker">Worker für den BDE-Import.</param>
    /// <exception cref="ObjectIsNull"></exception>
    public BdeImportController(IApiEnvironment apiEnv, IBdeImportWorker worker) : base(apiEnv)
    {
        _bdeImportWorker = worker;
    }

    /// <summary>
    /// Lädt die hochgeladene Datei als DTO und gibt die Importdaten zurück
    /// </summary>
    /// <param name="bdeFile">Die hochgeladene BDE-Datei.</param>
    /// <returns>Das Importdaten-DTO</returns>
    /// <exception cref="ObjectIsNull">if bdeFile is null</exception>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpPost("upload"), RequestSizeLimit(524288000) /* 500MB */, 
     ProducesResponseType<StandardErrorDto>(400, "application/json"), ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<JsonOkResult<BdeUploadDTO>> UploadBdeFile(IFormFile bdeFile)
    {
        // Binding leaves the file null when the form field is missing; that case is reported as
        // ObjectIsNull instead of passing null to the worker.
        if (bdeFile == null) throw new ObjectIsNull();

        // Upload only parses the file into a DTO for the client to review; nothing is imported
        // until the import endpoint is called.
        var fileDTO = await _bdeImportWorker.GetBdeDtoFromFile(bdeFile);
        return Ok(fileDTO, SerializerContext.BdeUploadDTO);
    }

    /// <summary>
    /// Importiert die übergebenen BDE-Daten
    /// </summary>
    /// <exception cref="ObjectIsNull">if importDaten is null</exception>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpPost("import"),
    ProducesResponseType<StandardErrorDto>(400, "application/json"), ProducesResponseType<StandardErrorDto>(404, "application/json")]
    public async Task<NoContent> ImportBdeDaten(BdeImportDTO importDaten)
    {
        // A body that fails to bind is reported as ObjectIsNull before the worker is reached.
        if (importDaten == null) throw new ObjectIsNull();

        // Imports the data the client sent back, which may be a filtered subset of what the upload
        // returned.
        await _bdeImportWorker.ImportFilteredBdeDateiAsync(importDaten);

        return TypedResults.NoContent();
    }

    /// <summary>
    /// Ruft eine Liste von Bde-Dateien basierend auf Filter-, Sortier- und Paginierungsparametern ab.
    /// </summary>
    /// <param name="queryParameters">Die Filter-, Sortier- und Paginierungsparameter.</param>
    /// <returns>Eine Seite von Bde-Dateien.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpGet("list")]
    public async Task<JsonOkResult<PagedResult<BdeDateiListDTO>>> ListBdeDateien([FromQuery] BdeDateiListDTO.ListQueryParameters queryParameters)
    {
        // Query parameters are bound from the query string into one parameter object.
        var result = await _bdeImportWorker.ListBdeDateien(queryParameters);
        return Ok(result, SerializerContext.PagedResultBdeDateiListDTO);
    }

    /// <summary>
    /// Ruft eine Bde-Datei aus der Datenbank basierend auf der Auftragsnummer ab.
    /// </summary>
    /// <param name="auftragsnummer">Die Auftragsnummer der Bde-Datei.</param>
    /// <returns>Bde-Datei</returns>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpGet("bdeDatei")]
    public async Task<JsonOkResult<BdeUploadDTO>> GetBdeDateiFromDatabaseAsync([FromQuery] long auftragsnummer)
    {
        // The order number is read from the query string; the result uses the same DTO as the
        // upload, so clients can show stored and freshly uploaded files alike.
        var result = await _bdeImportWorker.GetBdeDtoFromDatabaseAsync(auftragsnummer);
        return Ok(result, SerializerContext.BdeUploadDTO);
    }

    /// <summary>
    /// Ruft eine Liste von Identmedien einer Bde-Datei basierend auf Filter-, Sortier- und Paginierungsparametern ab.
    /// </summary>
    /// <param name="queryParameters">Die Filter-, Sortier- und Paginierungsparameter.</param>
    /// <returns>Eine Seite von Identmedien.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpGet("listIdentmedien")]
    public async Task<JsonOkResult<PagedResult<BdeIdentmedienListDTO>>> ListBdeIdentmedienAsync([FromQuery] BdeKomponentenListDTO.ListQueryParameters queryParameters)
    {
        // Media listing is a GET that takes its component query parameters from the query string.
        var result = await _bdeImportWorker.ListBdeIdentmedienAsync(queryParameters);
        return Ok(result, SerializerContext.PagedResultBdeIdentmedienListDTO);
    }

    /// <summary>
    /// Ruft eine Liste von Tuerkomponenten einer Bde-Datei basierend auf Filter-, Sortier- und Paginierungsparametern ab.
    /// </summary>
    /// <param name="queryParameters">Die Filter-, Sortier- und Paginierungsparameter.</param>
    /// <returns>Eine Seite von Tuerkomponenten.</returns>
    [CheckBerechtigung(BerechtigungsobjektId.Importfunktionen), HttpPost("listTuerkomponenten")]
    public async Task<JsonOkResult<PagedResult<BdeTuerkomponentenListDTO>>> ListBdeTuerkomponentenAsync(BdeKomponentenListDTO.ListQueryParameters queryParameters)
    {
        // The result is serialized with its own paged door-component context entry.
        var result = await _bdeImportWorker.ListBdeTuerkomponentenAsync(queryParameters);
        return Ok(result, SerializerContext.PagedResultBdeTuerkomponentenListDTO);
    }

}
