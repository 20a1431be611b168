using System.Linq.Expressions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Worker.Comm;

namespace blueControlAPI.Worker;

public partial class TransaktionenWorker
{
}
