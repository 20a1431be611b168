using System.Linq.Expressions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.ServiceAccess.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.DueTimes;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.Files;
using blueControlAPI.ServiceAccess.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Datamodell.DbModell.DataProtokollierung;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Interface.ServiceAccess;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
}
