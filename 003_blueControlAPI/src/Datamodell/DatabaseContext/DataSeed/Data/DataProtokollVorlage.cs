/*
 * Builds the seed rows for protocol templates, one issue (Ausgabe) and one return (Rueckgabe)
 * template per value of Sprache, with the title and text read from the localizer in that language.
 * GetVorlagen sets the ids and the order. The two Make methods fill each row using the shared
 * timestamp and the two lookup helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using blueControlAPI.Helper.Extensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Resources.Localization;

using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;

/// <summary>
/// Standard-Daten für die Tabellen "Protokollvorlage"
/// </summary>
public static class DataProtokollVorlage
{
    /// <summary>
    /// Gibt eine Liste von Standard-Protokoll-Vorlagen zurück. Die Reihenfolge der Vorlagen ist so gewählt, wie es im Programm benötigt wird (nämlich:
    /// Die Vorlagen der Sprachen mit eigener Kultur werden an den Anfang gestellt).
    /// </summary>
    public static List<ProtokollVorlage> GetVorlagen(IStringLocalizer<L10n> loc, DateTime now)
    {
        var sprachenValues = Enum.GetValues<Sprache>();
        // Reserves room for two templates per enum value, which is what the two loops add between
        // them.
        var res = new List<ProtokollVorlage>(sprachenValues.Length * 2);

        var cultureSprachen = new[]
        {
            Sprache.Deutsch,
            Sprache.Englisch,
            Sprache.Franzoesisch,
            Sprache.Niederlaendisch,
            Sprache.Polnisch,
            Sprache.Spanisch,
        };

        // The six culture languages get fixed ids: issue templates 1 to 6 and return templates 7
        // to 12. For example, Englisch (i = 1) gets 2 and 8. The list itself alternates issue and
        // return entries.
        for (int i = 0; i < cultureSprachen.Length; i++)
        {
            var sprache = cultureSprachen[i];
            res.Add(MakeAusgabeProtokoll(i + 1, loc, sprache, now));
            res.Add(MakeRueckgabeProtokoll(i + cultureSprachen.Length + 1, loc, sprache, now));
        }

        // Except keeps the enum order and skips the culture languages. Here ids follow the list
        // count, so after the 12 rows above the first remaining language gets 13 and 14, and the
        // next gets 15 and 16.
        foreach (var sprache in sprachenValues.Except(cultureSprachen))
        {
            res.Add(MakeAusgabeProtokoll(res.Count + 1, loc, sprache, now));
            res.Add(MakeRueckgabeProtokoll(res.Count + 1, loc, sprache, now));
        }
        
        return res;
    }

    private static ProtokollVorlage MakeAusgabeProtokoll(long id, IStringLocalizer<L10n> loc, Sprache sprache, DateTime now)
    {
        // Erstellt and Geaendert both take the caller's now, the creator and editor ids are 1, and
        // FirmaId is left null.
        return new ProtokollVorlage
        {
            Id = id,
            Bezeichnung = GetProtokollBezeichnung(loc, sprache, ProtokollArt.Ausgabeprotokoll),
            Art = ProtokollArt.Ausgabeprotokoll,
            Erstellt = now,
            FirmaId = null,
            ErstelltBenutzerId = 1,
            Geaendert = now,
            GeaendertBenutzerId = 1,
            SpracheCbNr = sprache,
            Text = GetProtokollVorlagenText(loc, sprache, ProtokollArt.Ausgabeprotokoll),
        };
    }

    private static ProtokollVorlage MakeRueckgabeProtokoll(long id, IStringLocalizer<L10n> loc, Sprache sprache, DateTime now)
    {
        return new ProtokollVorlage
        {
            Id = id,
            Bezeichnung = GetProtokollBezeichnung(loc, sprache, ProtokollArt.Rueckgabeprotokoll),
            Art = ProtokollArt.Rueckgabeprotokoll,
            Erstellt = now,
            FirmaId = null,
            ErstelltBenutzerId = 1,
            Geaendert = now,
            GeaendertBenutzerId = 1,
            SpracheCbNr = sprache,
            Text = GetProtokollVorlagenText(loc, sprache, ProtokollArt.Rueckgabeprotokoll),
        };
    }

    private static string GetProtokollVorlagenText(IStringLocalizer<L10n> loc, Sprache sprache, ProtokollArt art)
    {
        // ReplaceLineEndings turns every line ending in the localized text into \n, whatever
        // endings the resource holds.
        return (art == ProtokollArt.Ausgabeprotokoll ? loc.ValueForKey(L10n.Protokoll.AusgabeStandardText, sprache)
                                                     : loc.ValueForKey(L10n.Protokoll.RueckgabeStandardText, sprache)).ReplaceLineEndings("\n");
    }

    private static string GetProtokollBezeichnung(IStringLocalizer<L10n> loc, Sprache sprache, ProtokollArt art)
    {
        // Any art other than Ausgabeprotokoll gets the return title, not only Rueckgabeprotokoll.
        return art == ProtokollArt.Ausgabeprotokoll ? loc.ValueForKey(L10n.Protokoll.AusgabeStandardBezeichnung, sprache)
                                                     : loc.ValueForKey(L10n.Protokoll.RueckgabeStandardBezeichnung, sprache);
    }
}
