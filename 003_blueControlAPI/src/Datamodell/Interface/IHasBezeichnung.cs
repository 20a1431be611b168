/*
 * Marks types that expose a read-only string Bezeichnung.
 */
namespace blueControlAPI.Datamodell.Interface;

public interface IHasBezeichnung
{
    string Bezeichnung { get; }
}
