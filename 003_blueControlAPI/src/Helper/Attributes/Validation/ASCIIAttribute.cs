/*
 * Validation attribute that fails a non-empty string containing any non-ASCII character, and hands
 * the character check to StringHelper.IsAllAscii. Null, non-string and empty values pass. The
 * failure message quotes the whole offending value.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class ASCIIAttribute : ValidationAttribute
{
    public override bool RequiresValidationContext => true;

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // string.Empty passes and has to be caught by other attributes
        if (value is not string str || str.Length <= 0) return ValidationResult.Success;
        bool allAscii = StringHelper.IsAllAscii(str.AsSpan());

        // Returning errors message
        return allAscii
            ? ValidationResult.Success 
            : ValidationAttributeHelper.ValidationFailed(str + " contains characters which are not defined in ASCII", validationContext);
    }
}
