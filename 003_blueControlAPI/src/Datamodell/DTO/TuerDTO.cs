/*
 * TuerDTO describes a door. Nested enums cover door kinds, numbered field identifiers, the subset
 * of those identifiers allowed in MandantenFilterFeldId, and the choices for handling door
 * components when a door is deleted. The class also holds the editable door properties with
 * DataAnnotations rules, a nested component summary, and the query parameters for listing doors.
 * TuerartUebersetzen maps a Tuerarten value to localized text, in the same way as the door-type
 * translation on the touch-terminal DTO.
 */
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using static blueControlAPI.Helper.Extensions.L10nExtensionMethods;

namespace blueControlAPI.Datamodell.DTO
{
    public class TuerDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// The underlying type is long, which matches TuerartId, so a value converts with a plain
        /// cast. For example, (Tuerarten)3 is Einzeltuer.
        /// </summary>
        public enum Tuerarten : long
        {
            AllgemeineTuer = 1,
            Eingangstuer = 2,
            Einzeltuer = 3,
            Durchgangstuer = 4,
            Hotelzimmertuer = 5
        };

        /// <summary>
        /// Each member has an explicit ushort number. Changing a number changes which field any
        /// number already in use refers to.
        /// </summary>
        public enum FeldId : ushort
        {
            Auswahl = 0,
            Tuernummer = 1,
            Tuername = 2,
            Kurzbezeichnung = 3,
            Gebaeude = 4,
            Tuergruppe = 5,
            Tuerart = 6,
            Bemerkungen = 7,
            Aenderungsdatum = 8,
            Zuordnung = 9,
            Standort = 10,

            Id = 11,
            TuerReserveWm1Id = 12,
            TuerReserveWm2Id = 13,
            TuerReserveWm3Id = 14,
            TuerReserveWm4Id = 15,
            TuerReserveWm5Id = 16,

            TuerReserveStr1 = 17,
            TuerReserveStr2 = 18,
            TuerReserveStr3 = 19,
            TuerReserveStr4 = 20,
            TuerReserveStr5 = 21,

            ZuordnungDisableGueltigBis = 22,
        }

        /// <summary>
        /// Each member takes its number from the matching FeldId member, so a cast between the two
        /// enums keeps the same field. For example, Standort is 10 in both. FeldId members missing
        /// here, such as Tuername or Bemerkungen, have no counterpart, and Enum.IsDefined on this
        /// enum returns false for their numbers.
        /// </summary>
        public enum MandantenFilterFeldId : ushort
        {
            Tuergruppe = FeldId.Tuergruppe,
            Tuerart = FeldId.Tuerart,
            Standort = FeldId.Standort,
            Id = FeldId.Id,
            TuerReserveWm1Id = FeldId.TuerReserveWm1Id,
            TuerReserveWm2Id = FeldId.TuerReserveWm2Id,
            TuerReserveWm3Id = FeldId.TuerReserveWm3Id,
            TuerReserveWm4Id = FeldId.TuerReserveWm4Id,
            TuerReserveWm5Id = FeldId.TuerReserveWm5Id,
        }

        /// <summary>
        /// Returns the localized label for each of the five door kinds. A null or undefined value
        /// falls to the default branch and returns an empty string.
        /// </summary>
        public static string TuerartUebersetzen(Tuerarten? tuerart, IStringLocalizer<L10n> loc)
        {
            switch (tuerart)
            {
                case Tuerarten.AllgemeineTuer: return loc.ValueForKey(L10n.AllgemeineTür);
                case Tuerarten.Eingangstuer: return loc.ValueForKey(L10n.Eingangstür);
                case Tuerarten.Einzeltuer: return loc.ValueForKey(L10n.Einzeltür);
                case Tuerarten.Durchgangstuer: return loc.ValueForKey(L10n.Durchgangstür);
                case Tuerarten.Hotelzimmertuer: return loc.ValueForKey(L10n.Hotelzimmertuer);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The numbering skips 2, so (DoorComponentHandlingOnDelete)2 is not a defined member.
        /// ThrowIfAssigned is 0, which makes it the value of an unset field.
        /// </summary>
        public enum DoorComponentHandlingOnDelete
        {
            ThrowIfAssigned = 0,
            AssignToOtherDoor = 1,
            MoveToDepot = 3,
            MoveToDepotAndNeutralize = 4,
        }

        public int? Tuernummer { get; set; }

        /// <summary>
        /// With AllowEmptyStrings set to true, Required fails only on null. An empty or whitespace
        /// name passes validation.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string? Tuername { get; set; }

        public string? Kurzbezeichnung { get; set; }

        public long? TuergruppeId { get; set; }

        public long? TuerartId { get; set; }

        /// <summary>
        /// StandortId is a non-nullable long, so Required never sees null here. An unset value is 0
        /// and still passes validation.
        /// </summary>
        [Required]
        public long StandortId { get; set; }

        public string? Bemerkungen { get; set; }

        public bool? Zuordnung { get; set; }

        public string? ZuordnungBauformen { get; set; }

        public bool? ZuordnungDisableGueltigBis { get; set; }

        public long? TuerReserveWm1Id { get; set; }

        public long? TuerReserveWm2Id { get; set; }

        public long? TuerReserveWm3Id { get; set; }

        public long? TuerReserveWm4Id { get; set; }

        public long? TuerReserveWm5Id { get; set; }

        public string? TuerReserveStr1 { get; set; }

        public string? TuerReserveStr2 { get; set; }

        public string? TuerReserveStr3 { get; set; }

        public string? TuerReserveStr4 { get; set; }

        public string? TuerReserveStr5 { get; set; }

        /// <summary>
        /// A null list and an empty list are distinct states.
        /// </summary>
        public List<TuerTuerkomponenteKurzDTO>? TuerkomponentenList { get; set; }

        public StandortDTO? Standort { get; set; }

        public WertemengeDTO? Tuergruppe { get; set; }

        /// <summary>
        /// Adds two per-component flags to the shared short component shape, used only inside a
        /// door's component list.
        /// </summary>
        public class TuerTuerkomponenteKurzDTO : TuerkomponenteKurzDTO
        {
            public bool DisableGueltigBis { get; set; }

            public bool DisableGueltigBisFuerPoweradapterschliessung { get; set; }
        }

        /// <summary>
        /// Every list filter and FilterText starts empty rather than null, so code can iterate or
        /// compare them without a null check.
        /// </summary>
        public class ListQueryParameters : PagingQueryParameters
        {
            public String FilterText { get; set; } = "";

            public List<long> Tuerarten { get; set; } = new();

            public List<long> Tuergruppen { get; set; } = new();

            public List<long> Standorte { get; set; } = new();

            public List<long> TuerReserveWm1 { get; set; } = new();
            public List<long> TuerReserveWm2 { get; set; } = new();

            public List<long> TuerReserveWm3 { get; set; } = new();

            public List<long> TuerReserveWm4 { get; set; } = new();

            public List<long> TuerReserveWm5 { get; set; } = new();

            public List<string> TuerReserveStr1 { get; set; } = new();

            public List<string> TuerReserveStr2 { get; set; } = new();

            public List<string> TuerReserveStr3 { get; set; } = new();

            public List<string> TuerReserveStr4 { get; set; } = new();

            public List<string> TuerReserveStr5 { get; set; } = new();

            public int? TuernummerVon { get; set; }
            public int? TuernummerBis { get; set; }

            /// <summary>
            /// OnlyWithAssignment is a plain bool that defaults to false.
            /// </summary>
            public bool OnlyWithAssignment { get; set; } 
            /// <summary>
            /// These filters are nullable, so null stays distinct from false.
            /// </summary>
            public bool? InUse { get; set; }
            public bool? Offline { get; set; }
            public bool? ZuordnungDisableGueltigBis { get; set; }

            public List<long> SchliessmediumId { get; set; } = new();

            public bool? MitHotelTuerkomponente { get; set; }

            public bool? MitHotelgast { get; set; }

            // Override value to make it non-nullable
            public override String SortBy { get; set; } = "";
        }
    }
}
