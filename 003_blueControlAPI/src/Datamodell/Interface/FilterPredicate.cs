/*
 * One filter condition: an enum field matched against a list of long values.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.FirmwareupdateDTO;

namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Predefined defaults to false when omitted.
/// </summary>
public record FilterPredicate<T>(T Feld, List<long> Values, bool Predefined = false) : IFilterPredicate<T> where T : unmanaged, Enum;
