/*
 * Flags enum with Keine at 0, where SecureSocketLayer (1) and TransportLayerSecurity (2) are
 * separate bits that combine to 3.
 */
namespace blueControlAPI.Datamodell.DTO;

[Flags]
public enum LdapVerschluesselung
{
    Keine = 0,
    SecureSocketLayer = 1,
    TransportLayerSecurity = 2,
}
