/*
 * Reads a user's display settings and projects them to DTOs with AutoMapper's ProjectTo, so the
 * mapping runs as part of the query's select. One method returns all settings of a user, and the
 * other returns the single setting for one object, or null when none exists.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Datamodell.DataManager;

public class AnzeigeeinstellungenManager : BaseDataManager<Anzeigeeinstellung, AnzeigeeinstellungDTO>, IAnzeigeeinstellungenManager
{
    /// <summary>
    /// Konstruktor für das Anzeigeeinstellungen-Management
    /// </summary>
    /// <param name="apiEnv">Enthält alle Ressourcen auf der API »L10n, Mapper, DbContext, Logger«</param>
    public AnzeigeeinstellungenManager(IApiEnvironment apiEnv) : base(apiEnv)
    {
    }

    public List<AnzeigeeinstellungDTO> GetAnzeigeeinstellungenToBenutzerId(long benutzerId)
    {
        // An unknown user ID yields an empty list, not null.
        var data = DbContext.Anzeigeeinstellungen
            .Where(e => e.BenutzerId == benutzerId)
            .ProjectTo<AnzeigeeinstellungDTO>(Mapper.ConfigurationProvider)
            .ToList();
        return data;
    }

    public AnzeigeeinstellungDTO? GetAnzeigeeinstellungenToBenutzerIdObjektId(long benutzerId, FeldsteuerungObjektId objektId)
    {
        // Filters on both user and object ID and returns the first projected match.
        var data = DbContext.Anzeigeeinstellungen
            .Where(e => e.BenutzerId == benutzerId && e.ObjektId == objektId)
            .ProjectTo<AnzeigeeinstellungDTO>(Mapper.ConfigurationProvider)
            .FirstOrDefault();
        return data;
    }
}
