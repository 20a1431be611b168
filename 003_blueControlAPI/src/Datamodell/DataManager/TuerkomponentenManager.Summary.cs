using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Worker;
using blueControlAPI.Middleware;
using Microsoft.EntityFrameworkCore;
using System.Net.Http;
using System.Text.Json;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Verwaltung der Schließkomponenten für Türen darin verwaltet man die Zutritte zu den Türen.
    /// </summary>
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager, ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, TuerkomponenteDTO.FeldId>
    {
    }
}
