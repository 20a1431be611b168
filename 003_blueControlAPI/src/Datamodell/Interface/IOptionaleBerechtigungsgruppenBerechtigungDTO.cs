/*
 * DTO counterpart with a nullable group id only.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IOptionaleBerechtigungsgruppenBerechtigungDTO: IBerechtigungDTO
{
    long? BerechtigungsgruppeId { get; }
}
