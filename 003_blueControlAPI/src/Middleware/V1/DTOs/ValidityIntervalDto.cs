/*
 * A validity period with a required start and an end that may be null.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public record ValidityIntervalDto(DateTime Start, DateTime? End);
