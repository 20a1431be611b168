
/*
 * Maps a group assignment's permission type to a single-locking permission type for an
 * identification medium at an actor. It also sorts single-locking permission types into sets by
 * the kind of medium or door component they fit. The classifiers are pure pattern checks: null
 * never matches, and KeineBerechtigung belongs to every set. The mapping's results line up with
 * those sets. OffLine results pass IsBerechtigungForOfflineIdentmedium and Vn results pass
 * IsBerechtigungForVnIdentmedium. OnLineOffLine results pass
 * IsBerechtigungForOnlineTuerkomponenteWithZutritt and IsBerechtigungForVnIdentmedium. The
 * variable-profile result passes all three of those checks.
 */
namespace blueControlAPI.Helper.Berechtigungen;

public static class BerechtigungsartHelper
{
    /// <summary>
    /// Example: ZuordnungGruppeZp2 with onlineTuerkomponente false and aufbuchungsIdentmedium true
    /// gives GruppenberechtigungVnZp2. With onlineTuerkomponente true the medium flag no longer
    /// matters, and the result is GruppenberechtigungOnLineOffLineZp2.
    /// </summary>
    public static GlobalEnums.BerechtigungsArtEinzelschliessung GetIdentmediumZuAktorBerechtigungsart(
        bool aufbuchungsIdentmedium, bool onlineTuerkomponente, GlobalEnums.BerechtigungsArtGruppenschliessung? zuordnungssatzBerechtigungsart)
    {
        GlobalEnums.BerechtigungsArtEinzelschliessung berechtigungsArtEinzelschliessung;
        switch (zuordnungssatzBerechtigungsart)
        {
            case GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1:
                // For time profile 1, an online component gives OnLineOffLine, a booking medium
                // gives Vn, and any other medium gives OffLine. Profiles 2 and 3 follow the same
                // pattern.
                berechtigungsArtEinzelschliessung = onlineTuerkomponente
                    ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1
                    : !aufbuchungsIdentmedium
                        ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1
                        : GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1;
                break;
            case GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp2:
                berechtigungsArtEinzelschliessung = onlineTuerkomponente
                    ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2
                    : !aufbuchungsIdentmedium
                        ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2
                        : GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2;
                break;
            case GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp3:
                berechtigungsArtEinzelschliessung = onlineTuerkomponente
                    ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3
                    : !aufbuchungsIdentmedium
                        ? GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
                        : GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3;
                break;
            // The variable time profile ignores both flags and always maps to the online variable
            // group permission.
            case GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel:
                berechtigungsArtEinzelschliessung = GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel;
                break;
            // A null assignment type, or any value not listed above, maps to KeineBerechtigung,
            // which every classifier below accepts.
            default:
                berechtigungsArtEinzelschliessung = GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung;
                break;
        }

        return berechtigungsArtEinzelschliessung;
    }

    /// <summary>
    /// Accepts KeineBerechtigung, the OffLine and Vn group permissions for profiles 1 to 3, and
    /// GruppenberechtigungOnLineZpVariabel. The OnLineOffLine group results of
    /// GetIdentmediumZuAktorBerechtigungsart are not in this set, so it returns false for them.
    /// </summary>
    public static bool IsGruppenZeitprofilBerechtigung(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel;
    }

    /// <summary>
    /// Relies on the enum's numeric order: any value between ZuordnungGruppeZp1 and
    /// ZuordnungGruppeZpVariabel inclusive counts, so reordering or inserting enum members changes
    /// the result. Null gives false.
    /// </summary>
    public static bool IsGruppenZuordnung(GlobalEnums.BerechtigungsArtGruppenschliessung? berechtigungsArt)
    {
        return berechtigungsArt is >= GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1 and <= GlobalEnums.BerechtigungsArtGruppenschliessung.ZuordnungGruppeZpVariabel;
    }

    /// <summary>
    /// Accepts KeineBerechtigung, the offline group and single permissions for profiles 1 to 3, and
    /// EmaBerechtigungOffline. Unlike IsBerechtigungForOfflineIdentmedium, it excludes the Ghs,
    /// negative and online variable-profile types.
    /// </summary>
    public static bool IsOfflineBerechtigung(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline;
    }

    /// <summary>
    /// Wider than IsOfflineBerechtigung: it also admits the three Ghs types,
    /// NegativschliessungOffLine and the online variable-profile types (group, single and Ema
    /// online). GruppenberechtigungOnLineZpVariabel from the mapping therefore passes here.
    /// </summary>
    public static bool IsBerechtigungForOfflineIdentmedium(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
            or GlobalEnums.BerechtigungsArtEinzelschliessung.BerechtigungGhs or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOffLine
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine;
    }

    /// <summary>
    /// Accepts the online and Ghs negative types, the OnLineOffLine group permissions for profiles
    /// 1 to 3, and the online variable-profile types. No OffLine or Vn profile type passes.
    /// </summary>
    public static bool IsBerechtigungForOnlineTuerkomponenteWithZutritt(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
            or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungOnLine or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine;
    }

    /// <summary>
    /// The widest set: the three Ghs types, the Vn group and single permissions for profiles 1 to
    /// 3, EmaBerechtigungVn, NegativschliessungVn, the five EinzelschliessungVnAnOfflineTk types,
    /// the OnLineOffLine group permissions and the online variable-profile types. Both the Vn and
    /// the OnLineOffLine results of the mapping pass.
    /// </summary>
    public static bool IsBerechtigungForVnIdentmedium(GlobalEnums.BerechtigungsArtEinzelschliessung? berechtigungsArt)
    {
        return berechtigungsArt is GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung
            or GlobalEnums.BerechtigungsArtEinzelschliessung.BerechtigungGhs or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungGhs or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungGhs
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungVn or GlobalEnums.BerechtigungsArtEinzelschliessung.NegativschliessungVn or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZpVariabel
            or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkZp3 or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungVnAnOfflineTkVersioniert
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2 or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3
            or GlobalEnums.BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel or GlobalEnums.BerechtigungsArtEinzelschliessung.EmaBerechtigungOnLine;
    }
}
