/*
 * Property attribute implementing IFeldAnonymisierenAttribute that keeps one constructor string,
 * Konstante, exactly as passed, null or empty included.
 */
namespace blueControlAPI.Helper.Attributes;

[AttributeUsage(AttributeTargets.Property)]
public sealed class FeldMitKonstanteAnonymisierenAttribute : Attribute, IFeldAnonymisierenAttribute
{
    public FeldMitKonstanteAnonymisierenAttribute(string konstante)
    {
        Konstante = konstante;
    }

    public string Konstante { get; }
}
