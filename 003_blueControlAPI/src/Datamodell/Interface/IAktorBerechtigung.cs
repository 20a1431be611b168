/*
 * Adds a required actor id and its entity to the base permission contract.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IAktorBerechtigung: IBerechtigung
{
    long AktorId { get; }
    Aktor Aktor { get; }
}
