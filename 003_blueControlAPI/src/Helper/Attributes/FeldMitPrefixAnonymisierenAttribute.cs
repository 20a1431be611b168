/*
 * Property attribute implementing IFeldAnonymisierenAttribute that stores one Prefix string as
 * passed; unlike FeldAenderungBezeichnungPrefixAttribute it does not reject blank values.
 */
namespace blueControlAPI.Helper.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldMitPrefixAnonymisierenAttribute : Attribute, IFeldAnonymisierenAttribute
{
    public FeldMitPrefixAnonymisierenAttribute(string prefix)
    {
        Prefix = prefix;
    }

    public string Prefix { get; }
}
