/*
 * Reports a required notification type and severity, with a Count defaulting to zero.
 */
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DTO;

public class NotificationDTO
{
    public required NotificationType Type { get; set; }

    public required NotificationSeverity Severity { get; set; }

    public long Count { get; set; }
}
