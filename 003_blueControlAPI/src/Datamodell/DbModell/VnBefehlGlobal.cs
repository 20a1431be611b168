/*
 * Persists global VN commands together with two dependent tables. VnBefehlGlobalIdentmedium
 * assigns a command to the Schliessmedium entries that must carry it out, and
 * VnBefehlGlobalResponse records, for each Tuerkomponente, when a command ran and with what
 * result. Every non-nullable navigation and collection here sits behind a nullable backing field
 * whose getter throws InvalidOperationException until a value is assigned, so code must load or
 * set these before reading them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Table zur Speicherung globaler Befehle für Identmedien
    ///
    /// Achtung bei Änderungen:
    /// Wenn auf VnBefehlGlobal oder der zugehörigen VnBefehl-Basisklasse Änderungen vorgenommen werden,
    /// müssen ebenso bei VnBefehlLocal diese Felder übernommen werden (am Besten via Copy&Paste).
    ///
    /// </summary>
    [Table("tblVnBefehlGlobal")]
    public class VnBefehlGlobal : VnBefehl, IHasDataManager<VnBefehlGlobal>
    {
        /// <summary>
        /// These stay null until assigned, so reading Identmedien or Responses before then throws
        /// instead of returning null or an empty list.
        /// </summary>
        private List<VnBefehlGlobalIdentmedium>? _identmedien;
        private List<VnBefehlGlobalResponse>? _responses;

        /// <summary>
        /// Besides these columns, the class inherits the required members Daten and Command from
        /// VnBefehl, so every object initializer must set both.
        /// </summary>
        [Column("transaction_id")] public uint TransactionId { get; set; }

        [Column("viral")] public bool IsViral { get; set; }

        public List<VnBefehlGlobalIdentmedium> Identmedien
        {
            // Throws with the property name in the message when the list was never assigned, for
            // example when a command is read without its Identmedien loaded; an assigned empty
            // list is returned normally.
            get => _identmedien ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Identmedien));
            set => _identmedien = value;
        }

        public List<VnBefehlGlobalResponse> Responses
        {
            get => _responses ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Responses));
            set => _responses = value;
        }

        public static new IBaseDataManager<VnBefehlGlobal> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IVnBefehleGlobalManager>();
        }
    }

    /// <summary>
    /// Hilfstabelle, um die VnBefehle den durchführungspflichtigen Identmedien zuweisen zu können
    /// </summary>
    [Table("tblVnBefehlGlobalIdentmedium")]
    public class VnBefehlGlobalIdentmedium : BaseDataFields
    {
        /// <summary>
        /// Backing fields for the two required navigations; both getters throw until a value is
        /// assigned, while the foreign key ids below are plain longs that default to 0.
        /// </summary>
        private VnBefehlGlobal? _vnBefehlGlobal;
        private Schliessmedium? _identmedium;

        /// <summary>
        /// Together with IdentmediumId, this row links one command to one Schliessmedium; neither
        /// key can be null.
        /// </summary>
        [Column("global_vn_befehl_id")]
        [ForeignKey("VnBefehlGlobalId")]
        public long VnBefehlGlobalId { get; set; }
        public VnBefehlGlobal VnBefehlGlobal
        {
            get => _vnBefehlGlobal ?? throw new InvalidOperationException("Uninitialized property: " + nameof(VnBefehlGlobal));
            set => _vnBefehlGlobal = value;
        }

        [Column("identmedium_id")]
        [ForeignKey("IdentmediumId")]
        public long IdentmediumId { get; set; }
        public Schliessmedium Identmedium
        {
            get => _identmedium ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Identmedium));
            set => _identmedium = value;
        }

        /// <summary>
        /// AufbuchungMitAid, BookUpTime and BookDownTime are all nullable, so a new assignment row
        /// can leave all three unset.
        /// </summary>
        [Column("aufbuchung_mit_aid")]
        public long? AufbuchungMitAid { get; set; }

        [Column("book_up_time")]
        public DateTime? BookUpTime { get; set; }

        [Column("book_down_time")]
        public DateTime? BookDownTime { get; set; }
    }

    /// <summary>
    /// Table für die Verwaltung von Identmedium-Antworten auf VnBefehle
    /// </summary>
    [Table("tblVnBefehlGlobalResponse")]
    public class VnBefehlGlobalResponse : BaseDataFields
    {
        /// <summary>
        /// Backing fields for the response's two required navigations, the command and the
        /// Tuerkomponente; their getters throw InvalidOperationException until a value is assigned.
        /// </summary>
        private VnBefehlGlobal? _vnBefehlGlobal;
        private Tuerkomponente? _tuerkomponente;

        [Column("global_vn_befehl_id")]
        [ForeignKey("VnBefehlGlobalId")]
        public long VnBefehlGlobalId { get; set; }
        public VnBefehlGlobal VnBefehlGlobal
        {
            get => _vnBefehlGlobal ?? throw new InvalidOperationException("Uninitialized property: " + nameof(VnBefehlGlobal));
            set => _vnBefehlGlobal = value;
        }

        [Column("tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long TuerkomponenteId { get; set; }
        public Tuerkomponente Tuerkomponente
        {
            get => _tuerkomponente ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Tuerkomponente));
            set => _tuerkomponente = value;
        }

        /// <summary>
        /// The Identmedium on a response is optional: its id is nullable and the navigation is a
        /// plain nullable auto-property, so reading it never throws.
        /// </summary>
        [Column("identmedium_id")]
        [ForeignKey("IdentmediumId")]
        public long? IdentmediumId { get; set; }
        public Schliessmedium? Identmedium { get; set; }

        [Column("execution_time")]
        public DateTime? ExecutionTime { get; set; }

        [Column("result")]
        public VnBefehlResult Result { get; set; }
    }
}
