/*
 * Builds the fixed country rows (Land) and region rows (Region) as in-memory entity lists, and
 * publishes the keys they use as named constants. Each nested static class holds one country Id
 * plus the Ids of that country's regions. Both builders read those constants, so the Land keys and
 * each Region's LandId stay in step; one region Id is written as a literal instead. GetDataLand
 * and GetDataRegion do not depend on each other: each returns a fresh list per call, stamps every
 * row with the given time and user 1, and shares nothing but the constants.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DatabaseContext.DataSeed.Data;

/// <summary>
/// Within each nested class, the member named Id is a Land key. Every other Id member is a Region
/// key, and GetDataRegion gives that region's row the class's own Id as its LandId. Land keys and
/// Region keys are separate numbering spaces, so equal values in both (1 and 2, for example) do not
/// collide. These are const fields, so C# copies their values into any code that references them at
/// compile time. Changing a number therefore takes effect in other assemblies only after they are
/// rebuilt, and it changes the key that GetDataLand and GetDataRegion assign.
/// </summary>
internal static class DataLandRegion
{
    /// <summary>
    /// Belgien's three region keys are not contiguous. 1 comes before every German key, while 79
    /// and 80 come right after the VereinigtesKoenigreich region 78. GetDataRegion adds these rows
    /// at those positions, not side by side.
    /// </summary>
    internal static class Belgien
    {
        /// <summary>
        /// Land keys run from 1 to 12 across the nested classes with no gaps. GetDataLand emits
        /// them in exactly that ascending order.
        /// </summary>
        public const long Id = 1;
        /// <summary>
        /// Has the same value as Belgien.Id, but it is a Region key, so the equal value is a
        /// coincidence of two numbering spaces, not a reference.
        /// </summary>
        public const long IdDeutschsprachigeGemeinschaft = 1;
        public const long IdFlandern = 79;
        public const long IdWallonie = 80;
    }

    /// <summary>
    /// Deutschland owns the contiguous region keys 2 to 18, seventeen rows in all. GetDataRegion
    /// adds them in that order directly after the first Belgien row.
    /// </summary>
    internal static class Deutschland
    {
        /// <summary>
        /// Country key 2, and also the value of IdBadenWuerttemberg. The two live in different
        /// tables, so they do not conflict.
        /// </summary>
        public const long Id = 2;
        public const long IdBadenWuerttemberg = 2;
        public const long IdBayern = 3;
        public const long IdBerlin = 4;
        public const long IdBrandenburg = 5;
        public const long IdBremen = 6;
        public const long IdHamburg = 7;
        public const long IdHessen = 8;
        public const long IdMecklenburgVorpommern = 9;
        public const long IdNiedersachsen = 10;
        public const long IdNordrheinWestfalen = 11;
        public const long IdRheinlandPfalz = 12;
        public const long IdSaarland = 13;
        public const long IdSachsen = 14;
        /// <summary>
        /// A region row of its own, with key 15, between IdSachsen (14) and IdSachsenAnhalt (16). A
        /// Region here carries only LandId, so nothing links this row to IdSachsen apart from both
        /// pointing at Deutschland.Id.
        /// </summary>
        public const long IdSachsenSorbischeKreise = 15;
        public const long IdSachsenAnhalt = 16;
        public const long IdSchleswigHolstein = 17;
        public const long IdThueringen = 18;
    }

    /// <summary>
    /// France's region keys are 19 to 33, then 36, 37, 38 and 41. The values 34, 35, 39, 40 and 42
    /// belong to no constant and to no row in GetDataRegion. A new region must not assume that the
    /// next free number follows the highest one shown in a class.
    /// </summary>
    internal static class Frankreich
    {
        public const long Id = 3;
        /// <summary>
        /// One of two Grand Est rows. The other is IdGrandEstAutresDeps with key 26. Each is an
        /// independent Region with LandId Frankreich.Id, and its localisation key copies the
        /// constant's name, including the digits.
        /// </summary>
        public const long IdGrandEstDeps576768 = 19;
        public const long IdNouvelleAquitaine = 20;
        public const long IdAuvergneRhoneAlpes = 21;
        public const long IdNormandie = 22;
        public const long IdBourgogneFrancheComte = 23;
        public const long IdBretagne = 24;
        public const long IdCentreValDeLoire = 25;
        public const long IdGrandEstAutresDeps = 26;
        public const long IdCorse = 27;
        public const long IdGuyane = 28;
        public const long IdMartinique = 29;
        public const long IdIledeFrance = 30;
        public const long IdOccitanie = 31;
        public const long IdMayotte = 32;
        public const long IdReunion = 33;
        /// <summary>
        /// Jumps from 33 to 36, skipping the unassigned 34 and 35 mentioned on the class.
        /// </summary>
        public const long IdHautsDeFrance = 36;
        public const long IdGuadeloupe = 37;
        public const long IdPaysdelaLoire = 38;
        /// <summary>
        /// Highest French key. 39 and 40 sit unassigned between it and IdPaysdelaLoire, and 42 is
        /// unassigned above it.
        /// </summary>
        public const long IdProvenceAlpesCotedAzur = 41;
    }

    /// <summary>
    /// Italy's region keys split into the single value 43 and the contiguous block 97 to 115,
    /// twenty rows in all. The block is the highest range in the file, so its rows are the last
    /// ones GetDataRegion adds.
    /// </summary>
    internal static class Italien
    {
        public const long Id = 4;
        /// <summary>
        /// At 43, this key sits between France's 41 and Luxemburg's 44. Because GetDataRegion adds
        /// rows in ascending key order, this row appears among the early rows, far from the other
        /// Italian rows.
        /// </summary>
        public const long IdSuedtirol = 43;
        /// <summary>
        /// First of the contiguous Italian block. It follows the Polish keys 82 to 96 and runs
        /// without a gap up to IdAostatal at 115.
        /// </summary>
        public const long IdVenetien = 97;
        public const long IdSardinien = 98;
        public const long IdLigurien = 99;
        public const long IdPiemont = 100;
        public const long IdToskana = 101;
        public const long IdLatium = 102;
        public const long IdSizilien = 103;
        public const long IdKampanien = 104;
        public const long IdEmiliaRomagna = 105;
        public const long IdFriaulJulischVenetien = 106;
        public const long IdApulien = 107;
        public const long IdLombardei = 108;
        public const long IdKalabrien = 109;
        public const long IdMarken = 110;
        public const long IdAbruzzen = 111;
        public const long IdUmbrien = 112;
        public const long IdBasilikata = 113;
        public const long IdMolise = 114;
        public const long IdAostatal = 115;
    }

    /// <summary>
    /// Luxemburg has exactly one region, key 44. Portugal, TschechischeRepublik and
    /// VereinigtesKoenigreich follow the same pattern, so a country with no subdivisions still gets
    /// one Region row.
    /// </summary>
    internal static class Luxemburg
    {
        public const long Id = 5;
        public const long IdLuxembourg = 44;
    }

    /// <summary>
    /// Three Dutch regions with the contiguous keys 45, 46 and 47.
    /// </summary>
    internal static class Niederlande
    {
        public const long Id = 6;
        public const long IdMidden = 45;
        public const long IdNoord = 46;
        public const long IdZuid = 47;
    }

    /// <summary>
    /// Nine Austrian regions with the contiguous keys 48 to 56, added right after the Dutch rows.
    /// </summary>
    internal static class Oesterreich
    {
        public const long Id = 7;
        public const long IdBurgenland = 48;
        public const long IdKaernten = 49;
        public const long IdNiederoesterreich = 50;
        public const long IdOberoesterreich = 51;
        public const long IdSalzburg = 52;
        public const long IdSteiermark = 53;
        public const long IdTirol = 54;
        public const long IdVorarlberg = 55;
        public const long IdWien = 56;
    }

    /// <summary>
    /// Poland's constants cover 57, 82 to 94 and 96, fifteen values. GetDataRegion also adds a
    /// Polish row with the literal key 95, which has no constant here, so Poland ends up with
    /// sixteen rows.
    /// </summary>
    internal static class Polen
    {
        public const long Id = 8;
        /// <summary>
        /// Key 57 stands apart from the later Polish block and is added between Austria's 56 and
        /// Portugal's 58.
        /// </summary>
        public const long IdNiederschlesien = 57;
        /// <summary>
        /// Starts the Polish block at 82, directly after TschechischeRepublik's 81. The block
        /// continues to 94, then 95 (literal only) and 96.
        /// </summary>
        public const long IdKujawienPommern = 82;
        public const long IdLublin = 83;
        public const long IdLebus = 84;
        public const long IdLodz = 85;
        public const long IdKleinpolen = 86;
        public const long IdMasowien = 87;
        public const long IdOppeln = 88;
        public const long IdKarpatenvorland = 89;
        public const long IdPodlachien = 90;
        public const long IdPommern = 91;
        public const long IdSchlesien = 92;
        public const long IdHeiligkreuz = 93;
        public const long IdErmlandMasuren = 94;
        /// <summary>
        /// Key 96. Key 95, one below it, is taken by the literal row in GetDataRegion, so a new
        /// constant must not reuse that value.
        /// </summary>
        public const long IdWestpommern = 96;
    }

    /// <summary>
    /// A single region, key 58, like Luxemburg. Its Land row is the ninth entry in GetDataLand.
    /// </summary>
    internal static class Portugal
    {
        public const long Id = 9;
        public const long IdPortugal = 58;
    }

    /// <summary>
    /// Nineteen Spanish regions with the contiguous keys 59 to 77, added in that order in
    /// GetDataRegion.
    /// </summary>
    internal static class Spanien
    {
        public const long Id = 10;
        public const long IdAndalucia = 59;
        public const long IdAragon = 60;
        public const long IdCantabria = 61;
        public const long IdCastillayLeon = 62;
        public const long IdCastillaLaMancha = 63;
        public const long IdCatalunya = 64;
        public const long IdCeuta = 65;
        public const long IdComunidadValenciana = 66;
        public const long IdComunidaddeMadrid = 67;
        public const long IdExtremadura = 68;
        public const long IdGalicia = 69;
        public const long IdIslasBaleares = 70;
        public const long IdIslasCanarias = 71;
        public const long IdLaRioja = 72;
        public const long IdMelilla = 73;
        public const long IdNavarra = 74;
        public const long IdPaisVasco = 75;
        public const long IdPrincipadodeAsturias = 76;
        public const long IdRegiondeMurcia = 77;
    }

    /// <summary>
    /// Declared after Spanien but carries country key 12, one above VereinigtesKoenigreich's 11.
    /// Declaration order has no effect on the values. GetDataLand lists the United Kingdom before
    /// this country, so the Land list stays in ascending key order.
    /// </summary>
    internal static class TschechischeRepublik
    {
        /// <summary>
        /// Region key 81 lies between Belgien's 80 and the Polish block starting at 82.
        /// </summary>
        public const long Id = 12;
        public const long IdTschechischeRepublik = 81;
    }

    internal static class VereinigtesKoenigreich
    {
        /// <summary>
        /// Country key 11; its single region is key 78, the last region before the second Belgien
        /// pair.
        /// </summary>
        public const long Id = 11;
        public const long IdUnitedKingdom = 78;
    }

    /// <summary>
    /// Returns twelve Land rows, one per nested class, in ascending Id order from 1 to 12. The now
    /// argument goes unchanged into both Erstellt and Geaendert of every row. Because the
    /// properties accept a nullable value, a null argument leaves both stamps null on all rows.
    /// Creator and modifier are always user 1. Each call builds a new list and new entities, so
    /// callers can change or attach them without affecting a later call.
    /// </summary>
    public static List<Land> GetDataLand(DateTime? now)
    {
        // Shared location text for the five countries without their own: Deutschland, Italien,
        // Luxemburg, Portugal and TschechischeRepublik. With a C# raw string literal, the column
        // of the closing quotes sets how much leading whitespace is removed. The result is four
        // lines with no trailing newline. The literal takes its line breaks from the source file,
        // so ReplaceLineEndings("\n") makes the stored value use "\n" whatever line endings the
        // file was saved with.
        string cytanexGermany = """
                                 Cytanex SE
                                 Musterstraße 1
                                 12345 Musterstadt
                                 Germany
                                 """.ReplaceLineEndings("\n");

        // Twelve entries in a collection initializer, each with the same shape. Bezeichnung and
        // Beschreibung both hold the identical string "@@Laender." plus the nested class name.
        // Iso2 is a two-letter code, and Sprache is a GlobalEnums.Sprache value. The location text
        // is either a country-specific raw string, normalised to "\n" like the shared one, or the
        // shared local. All entries get user 1 and the same now.
        var lst = new List<Land>
        {
            new()
            {
                // The key comes from the nested class constant, so a row's Id and the LandId of
                // its regions can only differ if someone edits one side by hand. Within each
                // initializer the property order does not matter: the Oesterreich entry sets
                // Sprache before Iso2 with the same result.
                Id = Belgien.Id,
                Bezeichnung = "@@Laender.Belgien",
                Beschreibung = "@@Laender.Belgien",
                Iso2 = "BE",
                Sprache = GlobalEnums.Sprache.Franzoesisch,
                CytanexStandort = """
                                   Cytanex Belgium SRL
                                   Rue de l'Exemple 1
                                   1000 Exempleville
                                   Belgium
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Deutschland.Id,
                Bezeichnung = "@@Laender.Deutschland",
                Beschreibung = "@@Laender.Deutschland",
                Iso2 = "DE",
                Sprache = GlobalEnums.Sprache.Deutsch,
                CytanexStandort = cytanexGermany,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Frankreich.Id,
                Bezeichnung = "@@Laender.Frankreich",
                Beschreibung = "@@Laender.Frankreich",
                Iso2 = "FR",
                Sprache = GlobalEnums.Sprache.Franzoesisch,
                CytanexStandort = """
                                   Cytanex France SAS
                                   1 Rue de l'Exemple
                                   75000 Exempleville
                                   France
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Italien.Id,
                Bezeichnung = "@@Laender.Italien",
                Beschreibung = "@@Laender.Italien",
                Iso2 = "IT",
                Sprache = GlobalEnums.Sprache.Italienisch,
                CytanexStandort = cytanexGermany,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Luxemburg.Id,
                Bezeichnung = "@@Laender.Luxemburg",
                Beschreibung = "@@Laender.Luxemburg",
                Iso2 = "LU",
                Sprache = GlobalEnums.Sprache.Deutsch,
                CytanexStandort = cytanexGermany,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Niederlande.Id,
                Bezeichnung = "@@Laender.Niederlande",
                Beschreibung = "@@Laender.Niederlande",
                Iso2 = "NL",
                Sprache = GlobalEnums.Sprache.Niederlaendisch,
                CytanexStandort = """
                                   Cytanex Nederland b.v.
                                   Voorbeeldstraat 1
                                   1000 AA Voorbeeldstad
                                   Nederland
                                   """.ReplaceLineEndings("\n") ,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Oesterreich.Id,
                Bezeichnung = "@@Laender.Oesterreich",
                Beschreibung = "@@Laender.Oesterreich",
                Sprache = GlobalEnums.Sprache.Deutsch,
                Iso2 = "AT",
                CytanexStandort = """
                                   Cytanex Austria GmbH
                                   Mustergasse 1
                                   1000 Musterort
                                   Austria
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Polen.Id,
                Bezeichnung = "@@Laender.Polen",
                Beschreibung = "@@Laender.Polen",
                Iso2 = "PL",
                Sprache = GlobalEnums.Sprache.Polnisch,
                CytanexStandort = """
                                   Cytanex Polska sp. z o.o.
                                   ul. Przykładowa 1
                                   00-001 Przykładowo
                                   Polska
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Portugal.Id,
                Bezeichnung = "@@Laender.Portugal",
                Beschreibung = "@@Laender.Portugal",
                Iso2 = "PT",
                Sprache = GlobalEnums.Sprache.Spanisch,
                CytanexStandort = cytanexGermany,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = Spanien.Id,
                Bezeichnung = "@@Laender.Spanien",
                Beschreibung = "@@Laender.Spanien",
                Iso2 = "ES",
                Sprache = GlobalEnums.Sprache.Spanisch,
                CytanexStandort = """
                                   Cytanex Ibérica, S.A.
                                   Parque Empresarial Ejemplo
                                   Calle de Ejemplo 1
                                   00000 Ejemplo
                                   España
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = VereinigtesKoenigreich.Id,
                Bezeichnung = "@@Laender.VereinigtesKoenigreich",
                Beschreibung = "@@Laender.VereinigtesKoenigreich",
                Iso2 = "GB",
                Sprache = GlobalEnums.Sprache.Englisch,
                CytanexStandort = """
                                   Cytanex UK Ltd.
                                   1 Example Road
                                   AB1 2CD Exampletown Great Britain
                                   """.ReplaceLineEndings("\n"),
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            },
            new()
            {
                Id = TschechischeRepublik.Id,
                Bezeichnung = "@@Laender.TschechischeRepublik",
                Beschreibung = "@@Laender.TschechischeRepublik",
                Iso2 = "CS",
                Sprache = GlobalEnums.Sprache.Tschechisch,
                CytanexStandort = cytanexGermany,
                ErstelltBenutzerId = 1,
                Erstellt = now,
                GeaendertBenutzerId = 1,
                Geaendert = now
            }
        };

        // The list is returned as built; nothing sorts or validates it afterwards, so the entry
        // order above is the order callers see.
        return lst;
    }

    public static List<Region> GetDataRegion(DateTime? now)
    {
        // Starts empty and grows by one Add per row. The Add calls follow ascending region key,
        // not grouping by country, so the result is already sorted by Id.
        var lst = new List<Region>();
        // First row, key 1. Belgien.IdDeutschsprachigeGemeinschaft is 1 and LandId is Belgien.Id,
        // also 1. The two equal values refer to different tables.
        lst.Add(new Region {Id = Belgien.IdDeutschsprachigeGemeinschaft, LandId = Belgien.Id, Bezeichnung = "@@Regionen.DeutschsprachigeGemeinschaft", Beschreibung = "@@Regionen.DeutschsprachigeGemeinschaft", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Keys 2 to 18 follow one per line for Deutschland, each with LandId 2, down to
        // IdThueringen.
        lst.Add(new Region {Id = Deutschland.IdBadenWuerttemberg, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.BadenWuerttemberg", Beschreibung = "@@Regionen.BadenWuerttemberg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdBayern, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Bayern", Beschreibung = "@@Regionen.Bayern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdBerlin, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Berlin", Beschreibung = "@@Regionen.Berlin", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdBrandenburg, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Brandenburg", Beschreibung = "@@Regionen.Brandenburg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdBremen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Bremen", Beschreibung = "@@Regionen.Bremen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdHamburg, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Hamburg", Beschreibung = "@@Regionen.Hamburg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdHessen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Hessen", Beschreibung = "@@Regionen.Hessen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdMecklenburgVorpommern, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.MecklenburgVorpommern", Beschreibung = "@@Regionen.MecklenburgVorpommern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdNiedersachsen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Niedersachsen", Beschreibung = "@@Regionen.Niedersachsen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdNordrheinWestfalen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.NordrheinWestfalen", Beschreibung = "@@Regionen.NordrheinWestfalen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdRheinlandPfalz, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.RheinlandPfalz", Beschreibung = "@@Regionen.RheinlandPfalz", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdSaarland, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Saarland", Beschreibung = "@@Regionen.Saarland", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdSachsen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Sachsen", Beschreibung = "@@Regionen.Sachsen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdSachsenSorbischeKreise, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.SachsenSorbischeKreise", Beschreibung = "@@Regionen.SachsenSorbischeKreise", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdSachsenAnhalt, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.SachsenAnhalt", Beschreibung = "@@Regionen.SachsenAnhalt", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdSchleswigHolstein, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.SchleswigHolstein", Beschreibung = "@@Regionen.SchleswigHolstein", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Deutschland.IdThueringen, LandId = Deutschland.Id, Bezeichnung = "@@Regionen.Thueringen", Beschreibung = "@@Regionen.Thueringen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // France's rows, keys 19 to 33 and then 36, 37, 38 and 41, keep ascending order. Each has
        // LandId 3.
        lst.Add(new Region {Id = Frankreich.IdGrandEstDeps576768, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.GrandEstDeps576768", Beschreibung = "@@Regionen.GrandEstDeps576768", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdNouvelleAquitaine, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.NouvelleAquitaine", Beschreibung = "@@Regionen.NouvelleAquitaine", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdAuvergneRhoneAlpes, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.AuvergneRhoneAlpes", Beschreibung = "@@Regionen.AuvergneRhoneAlpes", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdNormandie, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Normandie", Beschreibung = "@@Regionen.Normandie", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdBourgogneFrancheComte, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.BourgogneFrancheComte", Beschreibung = "@@Regionen.BourgogneFrancheComte", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdBretagne, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Bretagne", Beschreibung = "@@Regionen.Bretagne", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdCentreValDeLoire, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.CentreValDeLoire", Beschreibung = "@@Regionen.CentreValDeLoire", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdGrandEstAutresDeps, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.GrandEstAutresDeps", Beschreibung = "@@Regionen.GrandEstAutresDeps", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdCorse, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Corse", Beschreibung = "@@Regionen.Corse", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdGuyane, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Guyane", Beschreibung = "@@Regionen.Guyane", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdMartinique, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Martinique", Beschreibung = "@@Regionen.Martinique", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdIledeFrance, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.IledeFrance", Beschreibung = "@@Regionen.IledeFrance", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdOccitanie, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Occitanie", Beschreibung = "@@Regionen.Occitanie", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdMayotte, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Mayotte", Beschreibung = "@@Regionen.Mayotte", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdReunion, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Reunion", Beschreibung = "@@Regionen.Reunion", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdHautsDeFrance, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.HautsDeFrance", Beschreibung = "@@Regionen.HautsDeFrance", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdGuadeloupe, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.Guadeloupe", Beschreibung = "@@Regionen.Guadeloupe", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdPaysdelaLoire, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.PaysdelaLoire", Beschreibung = "@@Regionen.PaysdelaLoire", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Frankreich.IdProvenceAlpesCotedAzur, LandId = Frankreich.Id, Bezeichnung = "@@Regionen.ProvenceAlpesCotedAzur", Beschreibung = "@@Regionen.ProvenceAlpesCotedAzur", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Key 43 follows France's 41. This is the only Italian row before key 97, so Italian rows
        // appear at two places in the list.
        lst.Add(new Region {Id = Italien.IdSuedtirol, LandId = Italien.Id, Bezeichnung = "@@Regionen.Suedtirol", Beschreibung = "@@Regionen.Suedtirol", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // From here the keys climb through Luxemburg 44, the Netherlands 45 to 47, Austria 48 to
        // 56, Poland's 57 and Portugal's 58.
        lst.Add(new Region {Id = Luxemburg.IdLuxembourg, LandId = Luxemburg.Id, Bezeichnung = "@@Regionen.Luxembourg", Beschreibung = "@@Regionen.Luxembourg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Niederlande.IdMidden, LandId = Niederlande.Id, Bezeichnung = "@@Regionen.Midden", Beschreibung = "@@Regionen.Midden", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Niederlande.IdNoord, LandId = Niederlande.Id, Bezeichnung = "@@Regionen.Noord", Beschreibung = "@@Regionen.Noord", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Niederlande.IdZuid, LandId = Niederlande.Id, Bezeichnung = "@@Regionen.Zuid", Beschreibung = "@@Regionen.Zuid", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdBurgenland, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Burgenland", Beschreibung = "@@Regionen.Burgenland", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdKaernten, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Kaernten", Beschreibung = "@@Regionen.Kaernten", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdNiederoesterreich, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Niederoesterreich", Beschreibung = "@@Regionen.Niederoesterreich", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdOberoesterreich, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Oberoesterreich", Beschreibung = "@@Regionen.Oberoesterreich", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdSalzburg, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Salzburg", Beschreibung = "@@Regionen.Salzburg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdSteiermark, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Steiermark", Beschreibung = "@@Regionen.Steiermark", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdTirol, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Tirol", Beschreibung = "@@Regionen.Tirol", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdVorarlberg, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Vorarlberg", Beschreibung = "@@Regionen.Vorarlberg", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Oesterreich.IdWien, LandId = Oesterreich.Id, Bezeichnung = "@@Regionen.Wien", Beschreibung = "@@Regionen.Wien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdNiederschlesien, LandId = Polen.Id, Bezeichnung = "@@Regionen.Niederschlesien", Beschreibung = "@@Regionen.Niederschlesien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Portugal.IdPortugal, LandId = Portugal.Id, Bezeichnung = "@@Regionen.Portugal", Beschreibung = "@@Regionen.Portugal", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Spain's nineteen rows, keys 59 to 77, each with LandId 10.
        lst.Add(new Region {Id = Spanien.IdAndalucia, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Andalucia", Beschreibung = "@@Regionen.Andalucia", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdAragon, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Aragon", Beschreibung = "@@Regionen.Aragon", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdCantabria, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Cantabria", Beschreibung = "@@Regionen.Cantabria", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdCastillayLeon, LandId = Spanien.Id, Bezeichnung = "@@Regionen.CastillayLeon", Beschreibung = "@@Regionen.CastillayLeon", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdCastillaLaMancha, LandId = Spanien.Id, Bezeichnung = "@@Regionen.CastillaLaMancha", Beschreibung = "@@Regionen.CastillaLaMancha", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdCatalunya, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Catalunya", Beschreibung = "@@Regionen.Catalunya", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdCeuta, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Ceuta", Beschreibung = "@@Regionen.Ceuta", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdComunidadValenciana, LandId = Spanien.Id, Bezeichnung = "@@Regionen.ComunidadValenciana", Beschreibung = "@@Regionen.ComunidadValenciana", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdComunidaddeMadrid, LandId = Spanien.Id, Bezeichnung = "@@Regionen.ComunidaddeMadrid", Beschreibung = "@@Regionen.ComunidaddeMadrid", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdExtremadura, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Extremadura", Beschreibung = "@@Regionen.Extremadura", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdGalicia, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Galicia", Beschreibung = "@@Regionen.Galicia", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdIslasBaleares, LandId = Spanien.Id, Bezeichnung = "@@Regionen.IslasBaleares", Beschreibung = "@@Regionen.IslasBaleares", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdIslasCanarias, LandId = Spanien.Id, Bezeichnung = "@@Regionen.IslasCanarias", Beschreibung = "@@Regionen.IslasCanarias", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdLaRioja, LandId = Spanien.Id, Bezeichnung = "@@Regionen.LaRioja", Beschreibung = "@@Regionen.LaRioja", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdMelilla, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Melilla", Beschreibung = "@@Regionen.Melilla", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdNavarra, LandId = Spanien.Id, Bezeichnung = "@@Regionen.Navarra", Beschreibung = "@@Regionen.Navarra", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdPaisVasco, LandId = Spanien.Id, Bezeichnung = "@@Regionen.PaisVasco", Beschreibung = "@@Regionen.PaisVasco", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdPrincipadodeAsturias, LandId = Spanien.Id, Bezeichnung = "@@Regionen.PrincipadodeAsturias", Beschreibung = "@@Regionen.PrincipadodeAsturias", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Spanien.IdRegiondeMurcia, LandId = Spanien.Id, Bezeichnung = "@@Regionen.RegiondeMurcia", Beschreibung = "@@Regionen.RegiondeMurcia", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Key 78 with LandId 11. The two Belgien rows that follow, 79 and 80, reuse LandId 1 even
        // though they come long after the first Belgien row.
        lst.Add(new Region {Id = VereinigtesKoenigreich.IdUnitedKingdom, LandId = VereinigtesKoenigreich.Id, Bezeichnung = "@@Regionen.UnitedKingdom", Beschreibung = "@@Regionen.UnitedKingdom", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Belgien.IdFlandern, LandId = Belgien.Id, Bezeichnung = "@@Regionen.Flandern", Beschreibung = "@@Regionen.Flandern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Belgien.IdWallonie, LandId = Belgien.Id, Bezeichnung = "@@Regionen.Wallonie", Beschreibung = "@@Regionen.Wallonie", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Key 81 with LandId 12. The name of this region's localisation key matches the country's.
        lst.Add(new Region {Id = TschechischeRepublik.IdTschechischeRepublik, LandId = TschechischeRepublik.Id, Bezeichnung = "@@Regionen.TschechischeRepublik", Beschreibung = "@@Regionen.TschechischeRepublik", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Polish rows from 82 to 96 run without a gap, counting the literal 95 below. All use
        // LandId 8.
        lst.Add(new Region {Id = Polen.IdKujawienPommern, LandId = Polen.Id, Bezeichnung = "@@Regionen.KujawienPommern", Beschreibung = "@@Regionen.KujawienPommern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdLublin, LandId = Polen.Id, Bezeichnung = "@@Regionen.Lublin", Beschreibung = "@@Regionen.Lublin", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdLebus, LandId = Polen.Id, Bezeichnung = "@@Regionen.Lebus", Beschreibung = "@@Regionen.Lebus", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdLodz, LandId = Polen.Id, Bezeichnung = "@@Regionen.Lodz", Beschreibung = "@@Regionen.Lodz", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdKleinpolen, LandId = Polen.Id, Bezeichnung = "@@Regionen.Kleinpolen", Beschreibung = "@@Regionen.Kleinpolen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdMasowien, LandId = Polen.Id, Bezeichnung = "@@Regionen.Masowien", Beschreibung = "@@Regionen.Masowien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdOppeln, LandId = Polen.Id, Bezeichnung = "@@Regionen.Oppeln", Beschreibung = "@@Regionen.Oppeln", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdKarpatenvorland, LandId = Polen.Id, Bezeichnung = "@@Regionen.Karpatenvorland", Beschreibung = "@@Regionen.Karpatenvorland", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdPodlachien, LandId = Polen.Id, Bezeichnung = "@@Regionen.Podlachien", Beschreibung = "@@Regionen.Podlachien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdPommern, LandId = Polen.Id, Bezeichnung = "@@Regionen.Pommern", Beschreibung = "@@Regionen.Pommern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdSchlesien, LandId = Polen.Id, Bezeichnung = "@@Regionen.Schlesien", Beschreibung = "@@Regionen.Schlesien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdHeiligkreuz, LandId = Polen.Id, Bezeichnung = "@@Regionen.Heiligkreuz", Beschreibung = "@@Regionen.Heiligkreuz", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdErmlandMasuren, LandId = Polen.Id, Bezeichnung = "@@Regionen.ErmlandMasuren", Beschreibung = "@@Regionen.ErmlandMasuren", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Key 95 appears only as this literal, not as a Polen constant. To refer to this row
        // elsewhere, use the number itself, and keep any change here in step with whatever stores
        // that number. Its localisation key contains ß, while the other keys spell umlauts out, so
        // a lookup must match this exact spelling.
        lst.Add(new Region {Id = 95, LandId = Polen.Id, Bezeichnung = "@@Regionen.Großpolen", Beschreibung = "@@Regionen.Großpolen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Polen.IdWestpommern, LandId = Polen.Id, Bezeichnung = "@@Regionen.Westpommern", Beschreibung = "@@Regionen.Westpommern", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Italy's block from 97 to 115 closes the list. Each row has LandId 4, the same as the
        // earlier IdSuedtirol row.
        lst.Add(new Region {Id = Italien.IdVenetien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Venetien", Beschreibung = "@@Regionen.Venetien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdSardinien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Sardinien", Beschreibung = "@@Regionen.Sardinien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdLigurien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Ligurien", Beschreibung = "@@Regionen.Ligurien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdPiemont, LandId = Italien.Id, Bezeichnung = "@@Regionen.Piemont", Beschreibung = "@@Regionen.Piemont", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdToskana, LandId = Italien.Id, Bezeichnung = "@@Regionen.Toskana", Beschreibung = "@@Regionen.Toskana", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdLatium, LandId = Italien.Id, Bezeichnung = "@@Regionen.Latium", Beschreibung = "@@Regionen.Latium", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdSizilien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Sizilien", Beschreibung = "@@Regionen.Sizilien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdKampanien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Kampanien", Beschreibung = "@@Regionen.Kampanien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdEmiliaRomagna, LandId = Italien.Id, Bezeichnung = "@@Regionen.EmiliaRomagna", Beschreibung = "@@Regionen.EmiliaRomagna", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdFriaulJulischVenetien, LandId = Italien.Id, Bezeichnung = "@@Regionen.FriaulJulischVenetien", Beschreibung = "@@Regionen.FriaulJulischVenetien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdApulien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Apulien", Beschreibung = "@@Regionen.Apulien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdLombardei, LandId = Italien.Id, Bezeichnung = "@@Regionen.Lombardei", Beschreibung = "@@Regionen.Lombardei", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdKalabrien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Kalabrien", Beschreibung = "@@Regionen.Kalabrien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdMarken, LandId = Italien.Id, Bezeichnung = "@@Regionen.Marken", Beschreibung = "@@Regionen.Marken", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdAbruzzen, LandId = Italien.Id, Bezeichnung = "@@Regionen.Abruzzen", Beschreibung = "@@Regionen.Abruzzen", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdUmbrien, LandId = Italien.Id, Bezeichnung = "@@Regionen.Umbrien", Beschreibung = "@@Regionen.Umbrien", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdBasilikata, LandId = Italien.Id, Bezeichnung = "@@Regionen.Basilikata", Beschreibung = "@@Regionen.Basilikata", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        lst.Add(new Region {Id = Italien.IdMolise, LandId = Italien.Id, Bezeichnung = "@@Regionen.Molise", Beschreibung = "@@Regionen.Molise", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});
        // Highest region key, 115, and the last row added. A new region key must stay clear of the
        // used range or take one of the unassigned values.
        lst.Add(new Region {Id = Italien.IdAostatal, LandId = Italien.Id, Bezeichnung = "@@Regionen.Aostatal", Beschreibung = "@@Regionen.Aostatal", ErstelltBenutzerId = 1, Erstellt = now, GeaendertBenutzerId = 1, Geaendert = now});

        // Holds 110 rows. That is 115 possible keys minus the five unassigned values, which
        // confirms that no key is used twice.
        return lst;
    }
}
