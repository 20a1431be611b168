/*
 * Produces seed BenutzergruppeBerechtigung rows that give BenutzergruppeId 2 one row per
 * BerechtigungsobjektId value, except TuerkomponentenTransaktionenAbschliessen and
 * BerechtigungsmatrixMandantenansichtWechseln. Every row is stamped with user 1 and the given now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data
{
    public static class DataBenutzergruppeBerechtigung
    {
        public static IEnumerable<BenutzergruppeBerechtigung> GetDataBenutzergruppeBerechtigung(DateTime now)
        {
            // Ids come from each value's position after filtering, so they run 1, 2, 3 without
            // gaps, in the order Enum.GetValues returns. Adding or renumbering enum members, or
            // changing the exclusions, shifts the Ids of the rows that follow. The query is lazy,
            // so each enumeration builds new objects.
            return Enum.GetValues<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>()
                   .Where(berechtigungsobjektId => berechtigungsobjektId != BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenTransaktionenAbschliessen && berechtigungsobjektId != BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixMandantenansichtWechseln)
                   .Select((berechtigungsobjektId, i) => new BenutzergruppeBerechtigung
                   {
                       Id = i + 1, BenutzergruppeId = 2L, Berechtigungsobjekt = berechtigungsobjektId, ErstelltBenutzerId = 1L, Erstellt = now, GeaendertBenutzerId = 1L, Geaendert = now
                   });
        }
    }
}
