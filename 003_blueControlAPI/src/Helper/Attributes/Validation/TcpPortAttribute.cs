/*
 * Range validation for port numbers, 0 through 65535 inclusive.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class TcpPortAttribute : RangeAttribute
{
    public TcpPortAttribute() : base(0, 65535)
    {
    }
}
