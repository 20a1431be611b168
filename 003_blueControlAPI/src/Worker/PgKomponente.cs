/*
 * Groups a component's identifiers and description with its command list, all fixed when
 * constructed.
 */
using System.Collections.Generic;

namespace blueControlAPI.Worker;

public class PgKomponente
{
    public readonly long AktorId;
    public readonly uint Lanbenex;
    public readonly uint KomponenteId;
    public readonly string KomponenteBezeichnung;
    public readonly List<PgCommand> CommandList;

    public PgKomponente(long aktorId, uint lanbenex, uint komponenteId, string komponenteBezeichnung,
        List<PgCommand> commandList)
    {
        AktorId = aktorId;
        Lanbenex = lanbenex;
        KomponenteId = komponenteId;
        KomponenteBezeichnung = komponenteBezeichnung;
        // Stores the caller's list reference, so the caller can still change the commands it
        // holds.
        CommandList = commandList;
    }
}
