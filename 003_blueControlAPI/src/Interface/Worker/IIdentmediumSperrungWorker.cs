/*
 * Declares direct blocking and unblocking of an identification medium, and viral blocking up to a
 * validity end. Every call takes the acting principal, and most default to running inside a
 * transaction.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Interface.Worker;

public interface IIdentmediumSperrungWorker
{
    Task SperrenAsync(Schliessmedium identmedium, List<long> tuerIds, bool direct, IBlueControlPrincipal principal,
        bool incrementIdentmediumAId = true, bool withTransaction = true);

    Task EntsperrenAsync(Schliessmedium identmedium, bool withRights, IBlueControlPrincipal principal,
        bool withTransaction = true);

    /// <summary>
    /// The nullable result means viral blocking may produce no global VN command.
    /// </summary>
    Task<VnBefehlGlobal?> ViralSperrenAsync(Schliessmedium identmedium, DateTime validUntil,
        IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// Viral unblocking has no transaction flag and instead reports progress through an optional
    /// callback.
    /// </summary>
    Task ViralEntsperrenAsync(Schliessmedium identmedium, IBlueControlPrincipal principal,
        Func<ProgressStep, Task>? onProgressStep = null);
}
