/*
 * Base for DTOs: an Id, a nullable ChangedAt, and the IDto interface.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs;

public abstract class BaseDataFieldsDto : IDto
{
    public long Id {get; set;}

    public DateTime? ChangedAt {get; set;}
}
