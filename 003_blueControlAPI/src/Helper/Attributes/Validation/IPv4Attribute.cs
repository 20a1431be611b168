/*
 * Validation attribute accepting only dotted-quad IPv4 text: four decimal parts from 0 to 255,
 * matched against the whole string through \A and \z. Leading zeros such as 001 are accepted.
 * Null, non-string and empty values pass.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed partial class IPv4Attribute : ValidationAttribute
{
    [GeneratedRegex(@"\A(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\z")]
    private static partial Regex IPv4Regex();

    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is string str && str.Length > 0 && !IPv4Regex().IsMatch(str))
        {
            return ValidationAttributeHelper.ValidationFailed("Value must be an IPv4 address", validationContext);
        }

        return ValidationResult.Success;
    }
}
