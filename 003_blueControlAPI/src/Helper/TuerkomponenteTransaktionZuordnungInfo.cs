/*
 * Immutable record of three long IDs, an optional int and an optional long.
 */
namespace blueControlAPI.Helper;

public record TuerkomponenteTransaktionZuordnungInfo(long TuerkomponenteId, long FirstAktorId, long FirstAktornummer, 
    int? TuerkomponenteAenderungsnummer, long? ZkzId);
