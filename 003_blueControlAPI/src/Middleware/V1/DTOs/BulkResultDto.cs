/*
 * Extends BulkResultDto with a required Context whose type the caller chooses.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public class BulkResultDto<TContext> : BulkResultDto
{
    public required TContext Context { get; set; }
}
