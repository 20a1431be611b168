/*
 * Tallies transactions by kind plus an error flag, code and text; UnprogrammierteTransaktionen is
 * computed, e.g. AnzahlCommandTransaktionen 2 gives true, 0 gives false.
 */
namespace blueControlAPI.Datamodell.DTO;

public record class AenderungEmpfangenDTO
{
	public int AnzahlCommandTransaktionen { get; set; }
	public int AnzahlResponseTransaktionen { get; set; }
	public int AnzahlEventTransaktionen { get; set; }
	public int AnzahlAusgefuehrtTransaktionen { get; set; }
	public bool FehlerhafteTransaktionen { get; set; }
	public bool UnprogrammierteTransaktionen => AnzahlCommandTransaktionen > 0;
	public uint TransaktionFehlerCode { get; set; }
	public string TransaktionFehlerText { get; set; }
}
