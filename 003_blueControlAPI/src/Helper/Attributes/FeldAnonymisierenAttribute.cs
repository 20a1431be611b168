/*
 * Plain property marker implementing IFeldAnonymisierenAttribute, holding no settings of its own.
 */
namespace blueControlAPI.Helper.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldAnonymisierenAttribute : Attribute, IFeldAnonymisierenAttribute
{
}
