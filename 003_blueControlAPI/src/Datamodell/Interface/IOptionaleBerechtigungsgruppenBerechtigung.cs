/*
 * Like the group permission contract, but the group id and its entity are both nullable.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.Interface;

public interface IOptionaleBerechtigungsgruppenBerechtigung: IBerechtigung
{
    long? BerechtigungsgruppeId { get; }
    Berechtigungsgruppe? Berechtigungsgruppe { get; }
}
