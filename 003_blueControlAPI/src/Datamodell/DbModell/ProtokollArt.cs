/*
 * Int-backed kinds in declaration order: Ausgabeprotokoll is 0, Rueckgabeprotokoll is 1.
 */
namespace blueControlAPI.Datamodell.DbModell;

public enum ProtokollArt: int
{
    Ausgabeprotokoll,
    Rueckgabeprotokoll,
}
