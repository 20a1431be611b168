/*
 * Extends the base permission contract with a required Berechtigungsgruppenbaustein id and its
 * entity.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigungsgruppenbausteinBerechtigung: IBerechtigung
{
    long BerechtigungsgruppenbausteinId { get; }
    Berechtigungsgruppenbaustein Berechtigungsgruppenbaustein { get; }
}
