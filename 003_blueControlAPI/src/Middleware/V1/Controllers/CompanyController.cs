/*
 * Serves Firma records as CompanyDto under middleware/V1/companies. It gives
 * ValueCollectionControllerBase the company manager, two BerechtigungsobjectId values and the
 * matching JSON metadata, and adds nothing else: unlike the book-up interval and country
 * controllers, it does not override FinalizeDtoContents.
 */
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// Lists both PersonenAnzeigen and EinstellungenFirmenAnzeigen; how the two ids are combined is
/// decided in the base class.
/// </summary>
[ApiController]
[Route("middleware/V1/companies")]
public sealed class CompanyController(IApiEnvironment apiEnvironment
                                     , IFirmenManager dataManager
                                     , IBenutzergruppeBerechtigungenManager berechtigungsManager)
    : ValueCollectionControllerBase<IFirmenManager, Firma, CompanyDto>(apiEnvironment
                                                                     , dataManager
                                                                     , berechtigungsManager
                                                                     , [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen
                                                                     , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenFirmenAnzeigen])
{
    /// <summary>
    /// The single-item and collection metadata must both name CompanyDto, matching the third
    /// generic argument.
    /// </summary>
    protected override JsonTypeInfo<CompanyDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.CompanyDto;

    protected override JsonTypeInfo<CollectionOf<CompanyDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfCompanyDto;
}
