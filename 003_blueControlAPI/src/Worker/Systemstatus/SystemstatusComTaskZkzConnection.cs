using blueControlAPI.ComTask.Connection;

namespace blueControlAPI.Worker.Systemstatus
{
    /// <summary>
    /// Derived record passes its shared fields to the base constructor. Here LetzterKontakt has no
    /// default and must always be supplied. Equality also compares LanbeNex, MacAddresse and the
    /// polling delay.
    /// </summary>
    internal record SystemstatusComTaskZkzConnection(
        long Id,
        string Bezeichnung,
        long LanbeNex,
        string MacAddresse,
        int? ReadEventsPollingDelayMilliseconds,
        long? ConnectionRootLetzterBearbeiterId,
        DateTime? ConnectionRootLetzteAenderung,
        NetworkConnection Connection,
        long? NetworkConfigLetzterBearbeiterId,
        DateTime? NetworkConfigLetzteAenderung,
        DateTime? LetzterKontakt
    ) : SystemstatusComTaskConnection(
        Id,
        Bezeichnung,
        ConnectionRootLetzterBearbeiterId,
        ConnectionRootLetzteAenderung,
        Connection,
        NetworkConfigLetzterBearbeiterId,
        NetworkConfigLetzteAenderung,
        LetzterKontakt
    );
}
