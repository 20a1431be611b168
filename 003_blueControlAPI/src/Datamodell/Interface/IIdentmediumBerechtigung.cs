/*
 * Adds a required Schliessmedium id and its entity to the base permission contract.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IIdentmediumBerechtigung: IBerechtigung
{
    long SchliessmediumId { get; }
    Schliessmedium Schliessmedium { get; }
}
