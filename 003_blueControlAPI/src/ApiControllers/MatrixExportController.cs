/*
 * Serves a CSV download of one of three permission-matrix tabs (persons, group locks, group-lock
 * building blocks), chosen by the TabId in the query. The caller must belong to a user group with
 * EnableExport set and must also hold the view permission for the requested tab; failing either
 * check gives Forbid. After both checks a tab-specific MatrixCsvExport subclass builds the CSV
 * bytes with the requested qualifier and separator. A system log entry is then written, and the
 * bytes are returned as a file with the exporter's file name.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Helper.MatrixCsvExport;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.HttpResults;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO.BerechtigungsobjektId;
namespace blueControlAPI.ApiControllers;

[ApiController]
[Route("api/matrix")]
public sealed class MatrixExportController(IApiEnvironment apiEnvironment) : FrontendControllerBase(apiEnvironment)
{
    /// <summary>
    /// These services are resolved once per controller instance from the same environment that is
    /// passed to the base class.
    /// </summary>
    private readonly ISystemprotokollWriter _systemprotokollWriter = apiEnvironment.ResolveService<ISystemprotokollWriter>();
    private readonly TimeProvider _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    private readonly IBenutzergruppeBerechtigungenManager _berechtigungsManager= apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
    [HttpGet("csvExport")]
    [ProducesResponseType<FileStreamResult>((int)HttpStatusCode.OK, "text/csv; charset=utf-8")]
    [ProducesResponseType<StandardErrorDto>((int)HttpStatusCode.BadRequest, "application/json")]
    public async Task<Results<FileContentHttpResult, ForbidHttpResult, NotFound>> CsvExportAsync(
        [FromQuery] CsvExportOptions csvExportOptions,
        CancellationToken cancellationToken)
    {
        var benutzer = ApiEnvironment.GetUser();
        // The group navigation is loaded explicitly so that the EnableExport check below reads
        // real data; a user without a group counts as not allowed to export.
        await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync<Benutzer, Benutzergruppe>(benutzer, b => b.Benutzergruppe, cancellationToken);

        var matrixExportieren = benutzer.Benutzergruppe?.EnableExport == true;
        // Each tab maps to its own view permission; any other TabId yields false, so an unknown
        // tab is rejected with Forbid before an exporter is chosen.
        var matrixBerechtigt = csvExportOptions.TabId switch
        {
            MatrixExportOptions.MatrixTab.Personen => await _berechtigungsManager.IsBenutzerBerechtigtAsync(BerechtigungsmatrixPersonenAnzeigen),
            MatrixExportOptions.MatrixTab.Gruppenschl => await _berechtigungsManager.IsBenutzerBerechtigtAsync(BerechtigungsmatrixGruppenschliessungenAnzeigen),
            MatrixExportOptions.MatrixTab.GsBausteine => await _berechtigungsManager.IsBenutzerBerechtigtAsync(BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen),
            _ => false
        };

        if (!matrixExportieren || !matrixBerechtigt)
        {
            return TypedResults.Forbid();
        }

        // The timestamp is taken before the CSV is built and is sent as the file's Last-Modified
        // value.
        var now = _timeProvider.GetLocalNow();

        MatrixCsvExport? export = csvExportOptions.TabId switch
        {
            MatrixExportOptions.MatrixTab.Personen => new PersonenMatrixCsvExport(ApiEnvironment, csvExportOptions),
            MatrixExportOptions.MatrixTab.Gruppenschl => new BerechtigungsgruppenMatrixCsvExport(ApiEnvironment, csvExportOptions),
            MatrixExportOptions.MatrixTab.GsBausteine => new BerechtigungsgruppenbausteineMatrixCsvExport(ApiEnvironment, csvExportOptions),
            _ => null
        };

        if (export == null)
        {
            return TypedResults.NotFound();
        }

        var fileName = export.FileName;
        var csv = await export.BuildCsvAsync(csvExportOptions.Qualifier, csvExportOptions.Separator, cancellationToken);
        // The log entry is written only after BuildCsvAsync has returned, so a failed or cancelled
        // build leaves no export entry.
        await WriteProtokollAsync(export.SystemEreignis, cancellationToken);

        return TypedResults.Bytes(csv, "text/csv; charset=utf-8", fileName, lastModified: now);
    }

    /// <summary>
    /// The writer call takes no token, so cancellation is checked once beforehand; the entry is
    /// filed under the Export group with "CSV" and the calling principal.
    /// </summary>
    private async Task WriteProtokollAsync(SystemEreignis systemEreignis, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Export, systemEreignis, "CSV", ApiEnvironment.GetUserPrincipal());
    }
}
