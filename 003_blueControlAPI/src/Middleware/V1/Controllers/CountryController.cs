/*
 * Serves Land records as CountryDto under middleware/V1/countries. It wires the country manager,
 * three BerechtigungsobjektId values and JSON metadata into ValueCollectionControllerBase, and it
 * routes Label and Description through OptionallyTranslate the same way the book-up interval
 * controller does.
 */
using System.Linq.Expressions;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Middleware.V1.Controllers;

/// <summary>
/// Three ids are listed: PersonenAnzeigen, TuerenAnzeigen and EinstellungenOrgEinheitenAnzeigen.
/// This is the only controller here that includes TuerenAnzeigen.
/// </summary>
[ApiController]
[Route("middleware/V1/countries")]
public sealed class CountryController(IApiEnvironment apiEnvironment
                                    , ILaenderManager dataManager
                                    , IBenutzergruppeBerechtigungenManager berechtigungsManager)
    : ValueCollectionControllerBase<ILaenderManager, Land, CountryDto>(apiEnvironment
                                                                     , dataManager
                                                                     , berechtigungsManager
                                                                     , [BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen
                                                                     , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen
                                                                     , BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen])
{
    /// <summary>
    /// Single-result metadata taken from the shared context; it must stay on CountryDto to match
    /// the generic argument.
    /// </summary>
    protected override JsonTypeInfo<CountryDto> TypeInfoSingleResult => MiddlewareControllerBase.SerializerContext.CountryDto;

    /// <summary>
    /// Collection counterpart, used for CollectionOf&lt;CountryDto&gt; responses.
    /// </summary>
    protected override JsonTypeInfo<CollectionOf<CountryDto>> TypeInfoCollectionResult => MiddlewareControllerBase.SerializerContext.CollectionOfCountryDto;

    /// <summary>
    /// Only Label and Description are replaced by the OptionallyTranslate result; the other fields
    /// stay as mapped.
    /// </summary>
    protected override void FinalizeDtoContents(CountryDto dto)
    {
        dto.Label = OptionallyTranslate(dto.Label);
        dto.Description = OptionallyTranslate(dto.Description);
    }
}
