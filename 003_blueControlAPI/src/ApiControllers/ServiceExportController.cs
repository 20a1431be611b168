/*
 * Provides admin endpoints for the service export: reading its metadata, checking its
 * preconditions, downloading an export as a streamed ZIP and uploading one. Every action requires
 * the AdminDashboard permission and resolves IServiceExportWorker from the API environment at call
 * time. The download and upload calls hand over HttpContext.Response.OnCompleted, so the worker
 * can register work that runs after the response has been sent.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;

using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers;
[ApiController]
[Route("api/serviceExport")]
public sealed class ServiceExportController : FrontendControllerBase
{
	public ServiceExportController(IApiEnvironment apiEnvironment) : base(apiEnvironment)
	{
	}

	[HttpGet]
	[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AdminDashboard)]
	public async Task<JsonOkResult<ServiceExportMetadataDTO>> GetServiceExportMetadataAsync()
	{
		var exportWorker = ApiEnvironment.ResolveService<IServiceExportWorker>();
		var metadata = await exportWorker.GetMetadataAsync();
		return TypedResultsMethods.Ok(metadata, SerializerContext.ServiceExportMetadataDTO);
	}

	[HttpGet("checkPreconditions")]
	[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AdminDashboard)]
	public async Task<JsonOkResult<CheckServiceExportPreconditionsDTO>> CheckServiceExportPreconditionsAsync()
	{
		var exportWorker = ApiEnvironment.ResolveService<IServiceExportWorker>();
		var preConditions = await exportWorker.CheckPreconditionsAsync();
		return TypedResultsMethods.Ok(preConditions, SerializerContext.CheckServiceExportPreconditionsDTO);
	}

	[HttpPost("download")]
	[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AdminDashboard)]
	[ProducesResponseType<FileStreamResult>(StatusCodes.Status200OK, "application/zip")]
	[ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
	[ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
	public async Task<Results<PushStreamHttpResult, StatusCodeHttpResult>> DownloadServiceExportAsync([FromBody] ServiceExportRequestDTO request)
	{
		// A request with one or more Range entries is refused with 416. The ZIP is written as a
		// push stream, and this action serves only the whole archive.
		if (HttpContext.Request.GetTypedHeaders().Range?.Ranges is {Count: > 0})
		{
			return TypedResults.StatusCode(StatusCodes.Status416RangeNotSatisfiable);
		}

		var exportWorker = ApiEnvironment.ResolveService<IServiceExportWorker>();
		// The worker supplies the export begin time, the file name and the callback that writes
		// the archive. The lambda only wraps them into a PushStreamHttpResult with content type
		// application/zip, and exportBegin becomes the last-modified value.
		var result = await exportWorker.CreateServiceExportAsync<PushStreamHttpResult>(request.Password, request.BackupPath,
			(exportBegin, fileName, streamWriterCallback) => TypedResults.Stream(streamWriterCallback, "application/zip", fileName, exportBegin),
			HttpContext.Response.OnCompleted);
		return result;
	}

	[HttpPost("upload")]
	[CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AdminDashboard)]
	[ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
	public async Task<JsonOkResult<ServiceExportResponseDTO>> UploadServiceExportAsync([FromBody] ServiceExportRequestDTO request)
	{
		var exportWorker = ApiEnvironment.ResolveService<IServiceExportWorker>();
		// The upload takes the same password and backup path as the download, and the worker's
		// response is returned as JSON.
		var result = await exportWorker.UploadServiceExportAsync(request.Password, request.BackupPath, HttpContext.Response.OnCompleted);
		return TypedResultsMethods.Ok(result, SerializerContext.ServiceExportResponseDTO);
	}
}
