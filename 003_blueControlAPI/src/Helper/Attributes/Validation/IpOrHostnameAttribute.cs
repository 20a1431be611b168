/*
 * Validation attribute that treats null, non-string and empty values as valid. Any other string
 * goes to NetworkAddressHelper.ValidateIpOrHostname, whose error message becomes the failure text
 * attached to the validated member.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class IpOrHostnameAttribute : ValidationAttribute
{
    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value == null || value is not string str || str.Length <= 0) return ValidationResult.Success;

        if (NetworkAddressHelper.ValidateIpOrHostname(str, out var errorMessage) == false)
        {
            return ValidationAttributeHelper.ValidationFailed(errorMessage, validationContext);
        }

        return ValidationResult.Success;
    }
}
