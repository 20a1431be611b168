/*
 * Validation attribute for MAC address strings; null, non-string and empty values pass.
 */
using System.ComponentModel.DataAnnotations;
using System.Net.NetworkInformation;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class MacAddressAttribute : ValidationAttribute
{
    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is not string str || str.Length <= 0) return ValidationResult.Success;
        // The 17-character requirement limits input to six two-digit groups with separators, such
        // as 00-1A-2B-3C-4D-5E, and rejects a bare 12-digit form that TryParse accepts.
        var macAddressStandard = str.Length == 17 && PhysicalAddress.TryParse(str, out _);

        if (!macAddressStandard)
        {
            return ValidationAttributeHelper.ValidationFailed("Value must be a valid MAC address", validationContext);
        }
        return ValidationResult.Success;
    }
}
