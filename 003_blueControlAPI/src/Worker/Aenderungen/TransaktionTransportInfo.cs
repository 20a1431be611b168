/*
 * Groups a transaction with the Aktor, Programmiergeraet and Zkz records used to transport it. The
 * constructor needs all four, and the setters allow any of them to be replaced afterwards.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Worker.Aenderungen;

public class TransaktionTransportInfo
{
    public TransaktionTransportInfo(Transaktion transaktion, Aktor aufbuchleserAktor, Programmiergeraet programmiergeraet, Zkz zkz)
    {
        Transaktion = transaktion;

        AufbuchleserAktor = aufbuchleserAktor;

        Programmiergeraet = programmiergeraet;

        Zkz = zkz;
    }

    public Aktor AufbuchleserAktor { get; set; }

    public Programmiergeraet Programmiergeraet { get; set; }

    public Transaktion Transaktion { get; set; }

    public Zkz Zkz { get; set; }
}
