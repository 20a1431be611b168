/*
 * Permission contract where the Berechtigungsgruppenbaustein link is optional: both its id and its
 * entity may be null.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IOptionaleBerechtigungsgruppenbausteinBerechtigung: IBerechtigung
{
    long? BerechtigungsgruppenbausteinId { get; }
    Berechtigungsgruppenbaustein? Berechtigungsgruppenbaustein { get; }
}
