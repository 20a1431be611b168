using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DTO
{
    /// <summary>
    /// Person record as the API hands it out; the Zuordnung fields are filled by the person manager
    /// from the person's identification media, not by the mapping.
    /// </summary>
    public class PersonDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// Stored as a number in the person table and sent as a number by the middleware
        /// (<c>PersonType</c> has the same order), so values must stay as they are.
        /// </summary>
        public enum Personenarten
        {
            Normal = 0,
            Gast = 1,
            Mitarbeiter = 2,
            ExternerOderDienstleister = 3
        }

        /// <summary>
        /// Numbers identify person fields in the field settings (Feldsteuerung), the list views and
        /// the import mappings; MandantenFilterFeldId copies them.
        /// </summary>
        public enum FeldId : ushort
        {
            Auswahl = 0,
            Personalnummer = 1,
            Anrede = 2,
            Vorname = 3,
            Nachname = 4,
            Abteilung = 5,
            Unternehmen = 6,
            Kostenstelle = 7,
            Region = 8,
            Schliessgruppe = 9,
            Standort = 10,
            Verwaltungsstelle = 11,
            Bemerkungen = 12,
            Geburtsdatum = 13,
            Eintrittsdatum = 14,
            Austrittsdatum = 15,
            TelefonArbeit = 16,
            TelefonMobil = 17,
            Email = 18,
            AdresseStrasse = 19,
            AdressePlz = 20,
            AdresseOrt = 21,
            Taetigkeit = 22,
            Buero = 23,
            Staatsangehoerigkeit = 24,

            PersonReserveWm1Id = 25,
            PersonReserveWm2Id = 26,
            PersonReserveWm3Id = 27,
            PersonReserveWm4Id = 28,
            PersonReserveWm5Id = 29,

            PersonReserveStr1 = 30,
            PersonReserveStr2 = 31,
            PersonReserveStr3 = 32,
            PersonReserveStr4 = 33,
            PersonReserveStr5 = 34,

            PersonReserveDate1 = 35,
            PersonReserveDate2 = 36,
            PersonReserveDate3 = 37,
            PersonReserveDate4 = 38,
            PersonReserveDate5 = 39,

            Aenderungsdatum = 40,
            Geloescht = 41,
            Zuordnung = 42,
            Id = 43,
            ZuordnungZusatzkennungen = 44,
            ErstelltDatenquelle = 45,
            GeaendertDatenquelle = 46,
            Personenart = 47,
        }

        /// <summary>
        /// Subset of FeldId that can be used as a client filter; each value is cast from FeldId so
        /// both stay equal.
        /// </summary>
        public enum MandantenFilterFeldId : ushort
        {
            Abteilung = FeldId.Abteilung,
            Unternehmen = FeldId.Unternehmen,
            Kostenstelle = FeldId.Kostenstelle,
            Region = FeldId.Region,
            Schliessgruppe = FeldId.Schliessgruppe,
            Standort = FeldId.Standort,
            Verwaltungsstelle = FeldId.Verwaltungsstelle,
            Id = FeldId.Id,
            PersonReserveWm1Id = FeldId.PersonReserveWm1Id,
            PersonReserveWm2Id = FeldId.PersonReserveWm2Id,
            PersonReserveWm3Id = FeldId.PersonReserveWm3Id,
            PersonReserveWm4Id = FeldId.PersonReserveWm4Id,
            PersonReserveWm5Id = FeldId.PersonReserveWm5Id,
        }

        /// <summary>
        /// What happens to the media of a deleted person. Numbers as in
        /// TuerDTO.DoorComponentHandlingOnDelete, callers may send them as numbers.
        /// </summary>
        public enum IdentificationMediaHandlingOnDelete
        {
            ThrowIfAssigned = 0,
            AssignToOtherPerson = 1,
            LockAndMoveToDepot = 2,
            MoveToDepot = 3,
            MoveToDepotAndNeutralize = 4,
        }

        /// <summary>
        /// Null or an unknown value gives an empty string rather than an exception.
        /// </summary>
        public static string PersonenartUebersetzen(Personenarten? personenart, IStringLocalizer<L10n> loc)
        {
            return personenart switch
            {
                Personenarten.Normal => loc.ValueForKey(L10n.Personenarten.Standard),
                Personenarten.Gast => loc.ValueForKey(L10n.Personenarten.Gast),
                Personenarten.Mitarbeiter => loc.ValueForKey(L10n.Personenarten.Mitarbeiter),
                Personenarten.ExternerOderDienstleister => loc.ValueForKey(L10n.Personenarten.ExternerOderDienstleister),
                _ => string.Empty,
            };
        }

        public string? Personalnummer { get; set; }
        public string? Anrede { get; set; }
        public string? Vorname { get; set; }
        public string? Nachname { get; set; }

        public bool? Loeschkennzeichen { get; set; }
        public DateTime? Loeschdatum { get; set; }

        public long? AbteilungId { get; set; }
        public long? FirmaId { get; set; }
        public long? KostenstelleId { get; set; }
        public long? RegionId { get; set; }
        public long? SchliessgruppeId { get; set; }
        public long? StandortId { get; set; }
        public long? VerwaltungsstelleId { get; set; }

        /// <summary>
        /// Loaded objects next to their foreign keys; on adding, the controller moves their ids
        /// into the key fields and clears them.
        /// </summary>
        public StandortDTO? Standort { get; set; }
        public WertemengeDTO? Abteilung { get; set; }
        public RegionDTO? Region { get; set; }

        public string? Bemerkungen { get; set; }
        public DateTime? Geburtsdatum { get; set; }
        public DateTime? Eintrittsdatum { get; set; }
        public DateTime? Austrittsdatum { get; set; }
        public string? TelefonArbeit { get; set; }
        public string? TelefonMobil { get; set; }
        public string? Email { get; set; }
        public string? AdresseStrasse { get; set; }
        public string? AdressePlz { get; set; }
        public string? AdresseOrt { get; set; }
        public string? Taetigkeit { get; set; }
        public string? Buero { get; set; }
        public string? Staatsangehoerigkeit { get; set; }

        public Personenarten Personenart { get; set; }

        public long? PersonReserveWm1Id { get; set; }
        public long? PersonReserveWm2Id { get; set; }
        public long? PersonReserveWm3Id { get; set; }
        public long? PersonReserveWm4Id { get; set; }
        public long? PersonReserveWm5Id { get; set; }

        public string? PersonReserveStr1 { get; set; }
        public string? PersonReserveStr2 { get; set; }
        public string? PersonReserveStr3 { get; set; }
        public string? PersonReserveStr4 { get; set; }
        public string? PersonReserveStr5 { get; set; }

        public DateTime? PersonReserveDate1 { get; set; }
        public DateTime? PersonReserveDate2 { get; set; }
        public DateTime? PersonReserveDate3 { get; set; }
        public DateTime? PersonReserveDate4 { get; set; }
        public DateTime? PersonReserveDate5 { get; set; }

        public string? ExternalSource { get; set; }
        public string? ExternalIdentifier { get; set; }

        /// <summary>
        /// Records which data source created and which last changed the person.
        /// </summary>
        public GlobalEnums.Datenquelle ErstelltDatenquelle { get; set; }
        public GlobalEnums.Datenquelle GeaendertDatenquelle { get; set; }

        /// <summary>
        /// True when at least one non-defective medium is assigned; null until the manager fills it.
        /// </summary>
        public bool? Zuordnung { get; set; }

        /// <summary>
        /// Zusatzkennungen of the assigned media, sorted and joined by blanks.
        /// </summary>
        public string? ZuordnungZusatzkennungen { get; set; }

        /// <summary>
        /// Bauformen of the assigned media as numbers, sorted and joined by commas.
        /// </summary>
        public string? ZuordnungBauformen { get; set; }

        /// <summary>
        /// The non-defective media of the person; loaded only on explicit expansion.
        /// </summary>
        public List<SchliessmediumKurzDTO>? SchliessmedienList { get; set; }

        public class ListQueryParameters : PagingQueryParameters
        {
            public string FilterText { get; set; } = "";

            public List<long> Abteilungen { get; set; } = new();
            public List<long> Firmen { get; set; } = new();
            public List<long> Kostenstellen { get; set; } = new();
            public List<long> Standorte { get; set; } = new();
            public List<long> Regionen { get; set; } = new();
            public List<long> Schliessgruppen { get; set; } = new();
            public List<long> Verwaltungsstellen { get; set; } = new();

            /// <summary>
            /// Empty means no filter; the controller fills it with Gast in place for callers who
            /// may only list guests.
            /// </summary>
            public List<Personenarten> Personenarten { get; set; } = new();

            public List<long> PersonReserveWm1 { get; set; } = new();
            public List<long> PersonReserveWm2 { get; set; } = new();
            public List<long> PersonReserveWm3 { get; set; } = new();
            public List<long> PersonReserveWm4 { get; set; } = new();
            public List<long> PersonReserveWm5 { get; set; } = new();

            public List<string> PersonReserveStr1 { get; set; } = new();
            public List<string> PersonReserveStr2 { get; set; } = new();
            public List<string> PersonReserveStr3 { get; set; } = new();
            public List<string> PersonReserveStr4 { get; set; } = new();
            public List<string> PersonReserveStr5 { get; set; } = new();

            public List<long> Loeschkennzeichen { get; set; } = new();
            public List<string> Anreden { get; set; } = new();
            public List<string> Staatsangehoerigkeiten { get; set; } = new();
            public List<string> Taetigkeiten { get; set; } = new();

            /// <summary>
            /// Null means no filter; true lists only persons with media, false only those without.
            /// </summary>
            public bool? WithAssignment { get; set; }

            public override string? SortBy { get; set; } = String.Empty;
        }
    }
}
