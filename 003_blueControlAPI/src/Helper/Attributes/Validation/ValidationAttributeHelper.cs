/*
 * Builds failed ValidationResults tied to the context's MemberName so errors map to the property;
 * without a context or member name the member list is empty.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Helper.Attributes.Validation;

internal static class ValidationAttributeHelper
{
    public static ValidationResult ValidationFailed(string errorMessage, ValidationContext? validationContext)
    {
        return new ValidationResult(errorMessage,
            validationContext?.MemberName is string memberName
                ? [memberName]
                : Array.Empty<string>());
    }
}
