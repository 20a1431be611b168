/*
 * DTO counterpart that adds only the required Berechtigungsgruppenbaustein id.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigungsgruppenbausteinBerechtigungDTO: IBerechtigungDTO
{
    long BerechtigungsgruppenbausteinId { get; }
}
