/*
 * Holds a required account name and an optional ValidUntil timestamp.
 */
using System;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class MiddlewareAccountDto : BaseDataFieldsDto
    {
        public required string Name { get; set; }
        public DateTime? ValidUntil { get; set; }
    }
}
