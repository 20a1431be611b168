/*
 * Labeled book-up interval; the EnumDataType attributes let data-annotation validation check Type
 * and Weekdays against their enum types.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Middleware.V1.DTOs;

public class BookUpIntervalDto : LabeledValueDto
{
    [EnumDataType(typeof(BookUpIntervalType))]
    public BookUpIntervalType Type { get; set; }

    public int TimeAmount { get; set; }

    [EnumDataType(typeof(BookUpIntervalWeekdays))]
    public BookUpIntervalWeekdays Weekdays { get; set; }
}
