/*
 * Reads the field-level change log entries that belong to one record change, and anonymizes logged
 * references to a person. Anonymization looks at entries for the field Person whose old or new
 * value ends with the person's database id text or personnel number. It rewrites each matching
 * value to XXX placeholders that keep only that identifier, then saves at once.
 */
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager;
public class FeldAenderungsprotokollManager : BaseDataManager<FeldAenderungsprotokoll, FeldAenderungsprotokollDTO>,
    IFeldAenderungsprotokollManager
{
    public FeldAenderungsprotokollManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public List<FeldAenderungsprotokollDTO> GetFeldAenderungenBySatzIdDto(long id)
    {
        return (from e in EntityDtoQueryBase where e.SatzAenderungId == id select e).ToList();
    }

    public void AnonymizationPersonInFeldAenderungsprotokoll(Person? person)
    {
        if (person == null)
        {
            return;
        }

        // Two suffixes identify the person: "DB-ID: <Id>" and ", <Personalnummer>". With no
        // Personalnummer both suffixes are the DB-ID text, so only the id can match.
        var dbIdString = "DB-ID: " + person.Id;
        string personalnummerString;

        if (string.IsNullOrEmpty(person.Personalnummer))
        {
            personalnummerString = "DB-ID: " + person.Id;
        }
        else
        {
            personalnummerString = ", " + person.Personalnummer;
        }

        // This database filter decides which rows are loaded. The loop below repeats the match in
        // memory with OrdinalIgnoreCase and rewrites only the values that still match.
        var itemsToAnonymize = (from FA in DbContext.FeldAenderungsprotokolle
                                where FA.FeldBezeichnung == "Person"
                                && (((FA.WertAlt != null) && (FA.WertAlt.EndsWith(dbIdString) || FA.WertAlt.EndsWith(personalnummerString)))
                                || ((FA.WertNeu != null) && (FA.WertNeu.EndsWith(dbIdString) || FA.WertNeu.EndsWith(personalnummerString))))
                                select FA).ToList();

        // WertAlt and WertNeu are checked separately, so both values of an entry are replaced when
        // both match.
        foreach (var faProtokoll in itemsToAnonymize)
        {
            // The DB-ID suffix takes priority over the personnel number. Example: with Id 42 and
            // Personalnummer P7, WertAlt "Name, Vorname, P7" becomes "XXX, XXX, P7".
            if ((faProtokoll.WertAlt != null) && faProtokoll.WertAlt.EndsWith(dbIdString, StringComparison.OrdinalIgnoreCase))
            {
                faProtokoll.WertAlt = "XXX, XXX, " + dbIdString;
            }
            else if ((faProtokoll.WertAlt != null) && faProtokoll.WertAlt.EndsWith(personalnummerString, StringComparison.OrdinalIgnoreCase))
            {
                faProtokoll.WertAlt = "XXX, XXX, " + person.Personalnummer;
            }

            if ((faProtokoll.WertNeu != null) && faProtokoll.WertNeu.EndsWith(dbIdString, StringComparison.OrdinalIgnoreCase))
            {
                faProtokoll.WertNeu = "XXX, XXX, " + dbIdString;
            }
            else if ((faProtokoll.WertNeu != null) && faProtokoll.WertNeu.EndsWith(personalnummerString, StringComparison.OrdinalIgnoreCase))
            {
                faProtokoll.WertNeu = "XXX, XXX, " + person.Personalnummer;
            }
        }
        // Saves synchronously in a single call. An empty result still reaches SaveChanges, which
        // then writes nothing.
        DbContext.FeldAenderungsprotokolle.UpdateRange(itemsToAnonymize);
        DbContext.SaveChanges();
    }
}
