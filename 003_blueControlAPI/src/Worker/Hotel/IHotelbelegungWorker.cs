using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbMapping;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.ApiStructs;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WebSerial.Connection;
using blueControlAPI.WebSerial.StreamTask;
using blueControlAPI.WhComm;
using Microsoft.EntityFrameworkCore;
using Polly;
using System.Threading.Tasks;
using Constants = blueControlAPI.WhComm.Constants;

namespace blueControlAPI.Worker.Hotel;

/// <summary>
/// Computes room occupancy for the doors selected by the list query parameters.
/// </summary>
public interface IHotelbelegungWorker
{
    Task<HotelbelegungDTO> GetBelegungAsync(TuerDTO.ListQueryParameters queryParameters);
}
