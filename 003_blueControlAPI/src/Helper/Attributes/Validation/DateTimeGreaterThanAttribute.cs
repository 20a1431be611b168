/*
 * Cross-property validation that requires the decorated DateTime to be strictly later than another
 * DateTime property of the same object, named in the constructor. IsValid finds the other property
 * by reflection on the validated object's runtime type and reads its value from the instance. It
 * fails when the name is unknown, when either value is not a DateTime, or when the value is
 * earlier than or equal to the other one.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Helper.Attributes.Validation;

public sealed class DateTimeGreaterThanAttribute : ValidationAttribute
{
    private string _otherPropertyName;

    /// <summary>
    /// The name is resolved only at validation time, so a misspelled name shows up as a validation
    /// failure rather than at construction.
    /// </summary>
    [RequiresUnreferencedCode("The property referenced by 'otherPropertyName' may be trimmed. Ensure it is preserved.")]
    public DateTimeGreaterThanAttribute(string otherPropertyName)
    {
        _otherPropertyName = otherPropertyName;
    }

    public override bool RequiresValidationContext => true;

    [UnconditionalSuppressMessage("ReflectionAnalysis", "IL2072:UnrecognizedReflectionPattern",
		                                                                Justification = "The ctor is marked with RequiresUnreferencedCode informing the caller to preserve the other property.")]
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // get comparing prop
        var otherProp = validationContext.ObjectType.GetProperty(_otherPropertyName);
        if (otherProp is null)
        {
            return ValidationAttributeHelper.ValidationFailed("The property " + _otherPropertyName + " is unknown.", validationContext);
        }

        // start
        DateTime thisValue;
        // A null value fails here too, because null does not match the DateTime pattern.
        if (value is DateTime thisProp)
        {
            thisValue = thisProp;
        }
        else
        {
            return ValidationAttributeHelper.ValidationFailed("The property " + validationContext.DisplayName + " must be of type DateTime.", validationContext);
        }

        // end
        DateTime otherValue;
        var otherVal = otherProp.GetValue(validationContext.ObjectInstance, null);
        if (otherVal is DateTime otherProp2)
        {
            otherValue = otherProp2;
        }
        else
        {
            return ValidationAttributeHelper.ValidationFailed("The property " + _otherPropertyName + " must be of type DateTime.", validationContext);
        }

        // Compare the values
        if (thisValue <= otherValue)
        {
            // Equality fails: with both values at 10:00, thisValue <= otherValue is true, so only
            // a strictly later value passes.
            return ValidationAttributeHelper.ValidationFailed(validationContext.DisplayName + " must be greater than " + _otherPropertyName + ".", validationContext);
        }

        return ValidationResult.Success;
    }
}
