/*
 * Carries one filter: an enum field, the long values to match, and a Predefined flag.
 */
using blueControlAPI.Datamodell.Interface;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public record FilterPredicateDTO<T>(T Feld,
    List<long> Values,
    bool Predefined = false) : IFilterPredicate<T> where T : unmanaged, Enum;
