namespace blueControlAPI.Helper.Attributes;

/// <summary>
/// Common mark of the attributes that name a property to anonymise; the anonymisation picks
/// properties by this interface.
/// </summary>
public interface IFeldAnonymisierenAttribute
{
}
