/*
 * Fifteen values, 0 to 14: four groupings, then PersonReserveWm1 to 5 at 4 to 8, Tuergruppen at 9,
 * and TuerReserveWm1 to 5 at 10 to 14.
 */
namespace blueControlAPI.Datamodell.DTO;

public enum OrgeinheitsTyp
{
    Abteilungen,
    Kostenstellen,
    Schliessgruppen,
    Verwaltungsstellen,
    PersonReserveWm1,
    PersonReserveWm2,
    PersonReserveWm3,
    PersonReserveWm4,
    PersonReserveWm5,
    Tuergruppen,
    TuerReserveWm1,
    TuerReserveWm2,
    TuerReserveWm3,
    TuerReserveWm4,
    TuerReserveWm5,
}
