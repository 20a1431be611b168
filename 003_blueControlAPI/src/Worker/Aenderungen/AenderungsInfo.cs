/*
 * Mutable counters describing a list of changes. AenderungsResult fills them from its constructor
 * arguments.
 */
namespace blueControlAPI.Worker.Aenderungen;

public class AenderungsInfo
{
    public int AenderungenCount { get; set; }

    public int KomponentenCount { get; set; }

    public int OnlineSchliessmedien { get; set; }

    public int TotalRecordCount { get; set; }

    public int TotalRecordTransaktionenCount { get; set; }

    public int TransaktionenCount { get; set; }
}
