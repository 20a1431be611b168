/*
 * Int-backed command states numbered 0 to 7 in declaration order; inserting a member shifts every
 * later value.
 */
namespace blueControlAPI.Datamodell.DbModell;

public enum VnBefehlStatus: int
{
    Offen,
    Verteilt,
    Aufgebucht,
    InAusfuehrung,
    Erfolgreich,
    Abgelaufen,
    Fehler,
    Vorbereitet,
}
