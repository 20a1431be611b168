/*
 * DTO counterpart that adds only the actor id to the base permission DTO.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface IAktorBerechtigungDTO: IBerechtigungDTO
{
    long AktorId { get; }
}
