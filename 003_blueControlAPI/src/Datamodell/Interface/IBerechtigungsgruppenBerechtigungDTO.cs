/*
 * DTO counterpart that carries only the required group id beyond the base.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigungsgruppenBerechtigungDTO: IBerechtigungDTO
{
    long BerechtigungsgruppeId { get; }
}
