/*
 * A labeled value with a flag that marks the collection as active.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public class ValueCollectionDto : LabeledValueDto
{
    public bool Active { get; set; }
}
