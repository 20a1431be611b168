namespace blueControlAPI.Helper.DbColumnEncryption.Attribute;


/// <summary>
/// Attribute that is used to mark a property as encrypted.
/// The value of a encrypted property is encrpyted when being saved to the database and 
/// decrypted when being loaded from the database.
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
public sealed class EncryptedAttribute : System.Attribute
{
    /// <summary>
    /// Marks a string property for the encryption converter; it has no effect unless the model
    /// configuration applies it.
    /// </summary>
    public EncryptedAttribute() { }
}
