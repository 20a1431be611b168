/*
 * Base contract for the single and group Transaktion handlers, which check a Transaktion against a
 * component and check a status.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.ComTask.Request.TransaktionHandler;

public interface IComTaskTransaktionHandler
{
    public bool CanHandle(Transaktion transaktion, ComTaskComponent component);

    bool IsAppropriateStatus(TransaktionsStatus transaktionsStatus);
}
