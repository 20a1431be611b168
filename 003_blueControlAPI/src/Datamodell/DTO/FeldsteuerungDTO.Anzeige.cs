/*
 * Nested data-transfer shapes inside the partial FeldsteuerungDTO class. They carry field-control
 * information in three forms: field info items for one object id, object form items tagged with
 * user-group object ids, and per-group field items gathered under a FeldsteuerungId. The types
 * only hold properties and have no behaviour. Collection properties start as empty lists, so
 * callers can add to them without creating the list first.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Datamodell.DTO;

public partial class FeldsteuerungDTO
{
    public class FeldsteuerungFeldAnzeigeDTO
    {
        /// <summary>
        /// Starts as an empty list, so the property is non-null unless a caller assigns null.
        /// </summary>
        public List<FeldsteuerungFeldInfoItem> Felder { get; set; } = [];
        /// <summary>
        /// Init-only, so the object id can be set only in the object initializer and cannot change
        /// afterwards.
        /// </summary>
        public FeldsteuerungObjektId ObjektId { get; init; }
        public class FeldsteuerungFeldInfoItem
        {
            public string IdString { get; set; }
            public string? ColumnModelName { get; set; }
            public string? ModelTyp { get; set; }
            public string? BasicModelName { get; set; }
            public bool Unbekannt { get; set; }
            public bool PflichtNull { get; set; }
            public bool PflichtOhneDefault { get; set; }
            public bool Anonymisieren { get; set; } 
            public bool ToDo { get; set; }
        }
    }

    public class FeldsteuerungObjektFormAnzeigeDTO
    {
        public List<FeldsteuerungObjektFormAnzeigeItem> ObjektForms { get; set; } = [];

        public class FeldsteuerungObjektFormAnzeigeItem
        {
            /// <summary>
            /// Typed as IReadOnlyList, so callers change it by assigning a whole new list rather
            /// than adding to it. It defaults to an empty collection.
            /// </summary>
            public IReadOnlyList<long> BenutzergruppeObjektIds { get; set; } = [];

            public FeldsteuerungObjektId ObjektId { get; set; }
            public string? ModelBezeichnung { get; set; }
            public string? ModelBezeichnungLk { get; set; }
            public bool? ModelAktive { get; set; }
            public bool ToDo { get; set; }
            public bool Unbekannt { get; set; }
        }
    }

    public class BenutzergruppeObjektFeldItemDTO
    {
        public bool Belegt { get; set; }
        public string? Bezeichnung { get; set; }
        public long? ObjektId { get; set; }
        public long ObjektIdItem { get; set; }
        public long BenutzergruppeId { get; set; }
        /// <summary>
        /// Declared required, so every object initializer must set it or the code does not compile.
        /// The other ids in this class may be left at their defaults.
        /// </summary>
        public required long BenutzergruppeLoginBenutzerId { get; set; }
    }

    public class BenutzergruppeObjektItemDTO
    {
        public List<BenutzergruppeObjektFeldItemDTO> Felder { get; set; } = [];
        public long FeldsteuerungId { get; set; }
        public string? ModelBezeichnung { get; set; }
        /// <summary>
        /// Holds a runtime Type, whereas FeldInfoItem.ModelTyp holds the type as a string.
        /// </summary>
        public Type? ModelTyp { get; set; }
    }
}
