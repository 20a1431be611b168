using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker;
using blueControlAPI.Worker.Hotel;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DbMapping
{
}
