using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Entspricht der Tabelle <c>tblVnBefehlLocalIdentmedium</c> in DB.
    /// <para>
    /// Beschreibt die Registierung von lokalen Identmedien bei einem lokalen VN-Befehl.
    /// </para>
    /// </summary>
    [Table("tblVnBefehlLocalIdentmedium")]
    public class VnBefehlLocalIdentmedium : BaseDataFields
    {
        /// <summary>
        /// Backing fields stay null until Entity Framework or the caller assigns the navigation;
        /// the properties below turn that null into an exception instead of handing it out.
        /// </summary>
        private VnBefehlLocal vnBefehlLocal;
        /// <summary>
        /// Holds the Schliessmedium behind the Identmedium property.
        /// </summary>
        private Schliessmedium identmedium;

        /// <summary>Liefert oder setzt die Referenz-ID des lokalen VN-Befehls.</summary>
        [Column("local_vn_befehl_id")]
        [ForeignKey(nameof(VnBefehlLocalId))]
        public long VnBefehlLocalId { get; set; }

        /// <summary>Liefert oder setzt die referenzierte lokale VN-Befehl-Instanz von <see cref="VnBefehlLocalId"/>.</summary>
        public VnBefehlLocal VnBefehlLocal
        {
            // Reading the navigation before it is loaded or assigned throws
            // InvalidOperationException, so queries that read it must include it; VnBefehlLocalId
            // alone is still readable without loading.
            get => vnBefehlLocal ?? throw new InvalidOperationException("Uninitialized property: " + nameof(VnBefehlLocal));
            // The setter takes null without complaint, and the next read then throws, so clearing
            // the reference only shows up later.
            set => vnBefehlLocal = value;
        }

        /// <summary>Liefert oder setzt die Referenz-ID des Identmediums.</summary>
        [Column("identmedium_id")]
        [ForeignKey(nameof(IdentmediumId))]
        public long IdentmediumId { get; set; }

        /// <summary>Liefert oder setzt die referenzierte Identmedium-Instanz von <see cref="IdentmediumId"/>.</summary>
        public Schliessmedium Identmedium
        {
            // Same rule as VnBefehlLocal: unloaded means an exception, not null, so callers that
            // only need the key should read IdentmediumId.
            get => identmedium ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Identmedium));
            set => identmedium = value;
        }

        /// <summary>Liefert oder setzt die Angabe das Aufbuchung-Event mit Aid-Berechtigung ausgelöst wurde.</summary>
        [Column("aufbuchung_mit_aid")]
        public long AufbuchungMitAid { get; set; }

        /// <summary>Liefert oder setzt die Upload-Zeit am ZKZ.</summary>
        [Column("book_up_time")]
        public DateTime? BookUpTime { get; set; }

        /// <summary>Liefert oder setzt die Ausführung-Zeit am ZKZ.</summary>
        [Column("execution_time")]
        public DateTime? ExecutionTime { get; set; }

        /// <summary>
        /// Liefert oder setzt die Response-Daten des AD2000 Kommandos.
        /// </summary>
        [Column("response_data")]
        public IApiDoorRespData? ResponseData { get; set; }

        /// <summary>Liefert oder setzt den AD2000 Error-Code.</summary>
        [Column("error_response_code")]
        public uint? ErrorResponseCode { get; set; }

        /// <summary>Liefert oder setzt den AD2000 Error-Text.</summary>
        [Column("error_response_text")]
        public string? ErrorResponseText { get; set; }
    }
}
