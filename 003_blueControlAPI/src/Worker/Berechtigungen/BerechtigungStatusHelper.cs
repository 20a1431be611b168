/*
 * Derives the new processing status of permission records and decides whether a change to
 * time-profile data is relevant. The three overloads for actor and group-assignment DTOs return
 * Abgeschlossen for any input. The Gruppenschliessung and Einzelschliessung overloads compare
 * current values with their Alt counterparts and the setAbgeschlossen flag. The Einzelschliessung
 * overload relies on the nine-parameter HasRelevantZeitprofilDataChanged, which the DTO-pair
 * overload also wraps.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker.Berechtigungen;

namespace blueControlAPI.Worker.Berechtigungen;

public static class BerechtigungStatusHelper {
    public static BerechtigungsStatus CalculateNewStatus(AktorZuBerechtigungsgruppenbausteinDTO berechtigung, DateTime now, bool setAbgeschlossen = false) => BerechtigungsStatus.Abgeschlossen;

    public static BerechtigungsStatus CalculateNewStatus(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO berechtigung, DateTime now, bool setAbgeschlossen = false) => BerechtigungsStatus.Abgeschlossen;

    public static BerechtigungsStatus CalculateNewStatus(AktorZuBerechtigungsgruppeDTO berechtigung, DateTime now, bool setAbgeschlossen = false) => BerechtigungsStatus.Abgeschlossen;

    /// <summary>
    /// Only a group assignment, judged by the current or the old Berechtigungsart, can stay Offen;
    /// any other art ends at the final return as Abgeschlossen.
    /// </summary>
    public static BerechtigungsStatus CalculateNewStatus(GruppenschliessungDTO berechtigung, DateTime now, bool setAbgeschlossen = false) {
        var istGruppenzuordnung = BerechtigungsartHelper.IsGruppenZuordnung(berechtigung.Berechtigungsart) || BerechtigungsartHelper.IsGruppenZuordnung(berechtigung.BerechtigungsartAlt);
        if (istGruppenzuordnung) {
            // An unchanged art with a non-Offen status is closed even when setAbgeschlossen is
            // false.
            if (berechtigung.BerechtigungsartAlt == berechtigung.Berechtigungsart && berechtigung.Status != BerechtigungsStatus.Offen) {
                return BerechtigungsStatus.Abgeschlossen;
            } else if (berechtigung.Status == BerechtigungsStatus.Offen && (berechtigung.StatusAlt ?? BerechtigungsStatus.Offen) == BerechtigungsStatus.Offen) {
                return BerechtigungsStatus.Offen;
            } else if (berechtigung.Status == BerechtigungsStatus.Offen) {
                return BerechtigungsStatus.Abgeschlossen;
            } else if (!setAbgeschlossen) {
                return BerechtigungsStatus.Offen;
            }
            return BerechtigungsStatus.Abgeschlossen;
        }
        return BerechtigungsStatus.Abgeschlossen;
    }

    /// <summary>
    /// Extension method: with a non-zero Id the record is judged against its Alt values; with Id
    /// zero only the current Status and the flag count.
    /// </summary>
    public static BerechtigungsStatus CalculateNewStatus(this EinzelschliessungDTO berechtigung, DateTime now, bool setAbgeschlossen = false) {
        if (berechtigung.Id != 0) {
            var status = HasRelevantZeitprofilDataChanged(berechtigung.Berechtigungsart, berechtigung.BerechtigungsartAlt, berechtigung.ZeitprofilBerechtId, berechtigung.ZeitprofilBerechtIdAlt, berechtigung.GueltigVon, berechtigung.GueltigVonAlt, berechtigung.GueltigBis, berechtigung.GueltigBisAlt, now);
            // An unchanged art with no relevant time-profile change keeps its current non-Offen
            // status instead of being forced to Abgeschlossen.
            if (berechtigung.BerechtigungsartAlt == berechtigung.Berechtigungsart && !status && berechtigung.Status != BerechtigungsStatus.Offen) {
                return berechtigung.Status;
            }

            // An Offen record whose old and new status are Offen and whose old and new art are
            // KeineBerechtigung is closed; a null old status counts as Offen and a null old art
            // counts as KeineBerechtigung.
            if (berechtigung.Status == BerechtigungsStatus.Offen && (berechtigung.StatusAlt ?? BerechtigungsStatus.Offen) == BerechtigungsStatus.Offen && berechtigung.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung
                && (berechtigung.BerechtigungsartAlt ?? BerechtigungsArtEinzelschliessung.KeineBerechtigung) == BerechtigungsArtEinzelschliessung.KeineBerechtigung) {
                return BerechtigungsStatus.Abgeschlossen;
            }
            // Any other change stays Offen unless setAbgeschlossen is passed.
            if (!setAbgeschlossen) {
                return BerechtigungsStatus.Offen;
            }

            return BerechtigungsStatus.Abgeschlossen;
        }

        // With Id zero, an Abgeschlossen status or setAbgeschlossen closes the record; otherwise
        // it is Offen.
        if (!setAbgeschlossen && berechtigung.Status != BerechtigungsStatus.Abgeschlossen) {
            return BerechtigungsStatus.Offen;
        }

        return BerechtigungsStatus.Abgeschlossen;
    }

    /// <summary>
    /// Takes the plain fields of both DTOs as new and old values; the Alt-suffixed fields of either
    /// DTO are not read.
    /// </summary>
    public static bool HasRelevantZeitprofilDataChanged(EinzelschliessungDTO berechtigungNeu, EinzelschliessungDTO berechtigungAlt, DateTime now) {
        var changed = HasRelevantZeitprofilDataChanged(berechtigungNeu.Berechtigungsart, berechtigungAlt.Berechtigungsart, berechtigungNeu.ZeitprofilBerechtId, berechtigungAlt.ZeitprofilBerechtId, berechtigungNeu.GueltigVon, berechtigungAlt.GueltigVon, berechtigungNeu.GueltigBis, berechtigungAlt.GueltigBis, now);
        return changed;
    }

    /// <summary>
    /// Returns true only when old and new art are equal and time-profile based, and either the
    /// profile id or GueltigBis differs, or GueltigVon differs while the old or the new start still
    /// lies after now.
    /// </summary>
    public static bool HasRelevantZeitprofilDataChanged(BerechtigungsArtEinzelschliessung? berechtigungsart, BerechtigungsArtEinzelschliessung? berechtigungsartAlt, long? zeitprofilBerechtId, long? zeitprofilBerechtIdAlt, DateTime? gueltigVon, DateTime? gueltigVonAlt, DateTime? gueltigBis, DateTime? gueltigBisAlt, DateTime now) {
        //Ohne zeitprofilberechtigung nicht relevant 
        if ((berechtigungsart != berechtigungsartAlt) || berechtigungsart is not (BerechtigungsArtEinzelschliessung.Zeitprofil or BerechtigungsArtEinzelschliessung.EinmalschliessungZp or BerechtigungsArtEinzelschliessung.EinmalschliessungZpVariabel or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpFest or BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpFest or BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel)) {
            return false;
        }
        if (zeitprofilBerechtId != zeitprofilBerechtIdAlt || gueltigBis != gueltigBisAlt) {
            return true;
        }
        if (gueltigVon == gueltigVonAlt) {
            return false;
        }
        // Example: an old start two days before now moved to one day before now returns false,
        // since both starts have passed; moving it to a day after now returns true. A null start
        // compares false here, so only the non-null side can make this true.
        if (gueltigVon > now || gueltigVonAlt > now) {
            return true;
        }
        return false;
    }
}
