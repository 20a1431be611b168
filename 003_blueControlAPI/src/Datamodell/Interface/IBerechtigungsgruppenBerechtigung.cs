/*
 * Adds a required group id and its entity to the base permission contract.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigungsgruppenBerechtigung: IBerechtigung
{
    long BerechtigungsgruppeId { get; }
    Berechtigungsgruppe Berechtigungsgruppe { get; }
}
