/*
 * Property marker in the IFeldAnonymisierenAttribute family; it carries no data.
 */
namespace blueControlAPI.Helper.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldAlsEMailAnonymisierenAttribute : Attribute, IFeldAnonymisierenAttribute
{
}
