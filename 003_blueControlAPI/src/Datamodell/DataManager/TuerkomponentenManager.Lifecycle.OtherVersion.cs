/*
 * Finds the door components already stored under one BDE order number and returns a short info
 * record for each one, keyed by KomponentenId. The lookup bypasses the context's query filters. It
 * then limits the results itself to the mandants that the BDE file manager reports as restricted.
 */
using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Info;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using blueControlAPI.WhComm;
using blueControlAPI.Worker.BdeImport;
using blueControlAPI.Worker.Berechtigungen;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Mvc;


namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    public async Task<Dictionary<int, BdeExistingTuerkomponenteInfo>> GetTuerkomponentenInfosFromBdeImportAsync(long bdeAuftragsnummer)
    {
        var bdeManager = ApiEnvironment.ResolveService<IBdeDateiManager>();
        // This mandant list replaces the filtering removed by IgnoreQueryFilters below. Components
        // whose MandantId is not in it are not returned.
        var bdeMandants = await bdeManager.GetRestrictedMandanten();

        // Queryable.Where is called as a static method with the filtered query as its first
        // argument. A component with a null MandantId is always excluded.
        var query = Queryable
                    .Where(Query(true)
                           .IgnoreQueryFilters() // hier soll auch die Tuerkomponente gefunden werden, auf die der aktuelle Benutzer keine Berechtigung hat
                           .Where(t => t.EndptsAuftragsnummer == bdeAuftragsnummer), t => t.MandantId != null && bdeMandants.Contains(t.MandantId.Value));

        var item = await query.Select(t => new BdeExistingTuerkomponenteInfo
        {
            Bauform = t.Bauform,
            KomponentenId = t.KomponentenId,
            KdfAssistAusbaumasse = t.KdfAssistAusbaumasse,
            StandardversionEnKdf = t.StandardversionEnKdf,
            Typ = t.TkTyp,
            Variante = t.TkVariante,
            ExterneSicherungSchloss = t.ExterneSicherungSchloss
        }).ToListAsync();

        // An empty result gives an empty dictionary. If two matching components share a
        // KomponentenId, ToDictionary throws an ArgumentException.
        return item.ToDictionary(t => t.KomponentenId);
    }
}
