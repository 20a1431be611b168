/*
 * Callbacks for clients of the main SignalR hub, one per event: a progress step, a com task
 * status, an alarm status, a transaction status, and service mode switching.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.SignalR.ComTask;

namespace blueControlAPI.SignalR.Main;

public interface IMainHubClient
{
    System.Threading.Tasks.Task OnProgressChanged(ProgressStep step);

    System.Threading.Tasks.Task OnComTaskStatusChanged(ComTaskStatusMessage comTaskStatusMessage);

    System.Threading.Tasks.Task OnAlarmStatusChanged(AlarmStatusMessage alarmStatusMessage);

    System.Threading.Tasks.Task OnTransactionStatusChanged(TransactionStatusMessage transactionStatusMessage);

    /// <summary>
    /// The flag tells whether service mode is now active.
    /// </summary>
    System.Threading.Tasks.Task OnServiceModeStatusChanged(bool active);
}
