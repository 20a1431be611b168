/*
 * Returns the middleware account of the current request's identity. It reads the middleware-access
 * id claim, loads the account through the account manager and maps it to a MiddlewareAccountDto. A
 * missing claim or an unknown account yields NotFound.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using HttpResults = blueControlAPI.Helper.HttpResults;

namespace blueControlAPI.Middleware.V1.Controllers;

[ApiController]
[Route("middleware/V1/[controller]")]
public sealed class TestController(IApiEnvironment apiEnvironment) : MiddlewareControllerBase(apiEnvironment)
{
	/// <summary>
	/// The 400 response type is declared only for the API description; the method itself returns
	/// only Ok or NotFound.
	/// </summary>
	[HttpGet]
	[ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
	public async Task<Results<HttpResults.JsonOkResult<MiddlewareAccountDto>, NotFound>> Get()
	{
		// The claim value must parse as a long account id. A request without this claim stops
		// here, before any lookup.
		var middlewareZugangIdClaim = HttpContext.User.FindFirst("urn.cytanex.middlewarezugangid");
		if (middlewareZugangIdClaim == null)
		{
			return TypedResults.NotFound();
		}

		var manager = ApiEnvironment.ResolveService<IMiddlewareZugangManager>();
		var account = await manager.GetByIdAsync(long.Parse(middlewareZugangIdClaim.Value));
		if (account == null)
		{
			return TypedResults.NotFound();
		}

		var dto = ApiEnvironment.Mapper.Map<MiddlewareAccountDto>(account);

		return dto.Ok(SerializerContext.MiddlewareAccountDto);
	}
}
