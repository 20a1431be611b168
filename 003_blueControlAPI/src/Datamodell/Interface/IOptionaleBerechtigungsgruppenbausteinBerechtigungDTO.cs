/*
 * DTO counterpart that exposes only the nullable Berechtigungsgruppenbaustein id.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IOptionaleBerechtigungsgruppenbausteinBerechtigungDTO: IBerechtigungDTO
{
    long? BerechtigungsgruppenbausteinId { get; }
}
