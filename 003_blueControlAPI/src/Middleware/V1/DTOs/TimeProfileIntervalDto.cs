/*
 * The Range attributes reject a Start or End outside 0 to 1499 when validated.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

using System.ComponentModel.DataAnnotations;

public record TimeProfileIntervalDto([property: Range(0, 1499)] int Start, [property: Range(0, 1499)] int End);
