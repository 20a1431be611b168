/*
 * Persists local VN commands, each bound to one Tuerkomponente through a non-nullable foreign key
 * and holding lists of VnBefehlLocalIdentmedium rows and Transaktion entries. It shares the
 * VnBefehl base columns and a transaction id with VnBefehlGlobal but has no viral flag.
 * GetDataManager resolves IVnBefehleLocalManager.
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
    /// Table zur Speicherung lokaler Befehle für Identmedien
    ///
    /// Achtung bei Änderungen:
    /// Wenn auf VnBefehlLocal oder der zugehörigen VnBefehl-Basisklasse Änderungen vorgenommen werden,
    /// müssen ebenso bei VnBefehlGlobal diese Felder übernommen werden (am Besten via Copy&Paste).
    ///
    /// </summary>
    [Table("tblVnBefehlLocal")]
    public class VnBefehlLocal : VnBefehl, IHasDataManager<VnBefehlLocal>
    {
        /// <summary>
        /// These are null until assigned, and the three getters below throw rather than return
        /// null, so Tuerkomponente, Identmedien and Transaktionen must be loaded or set before they
        /// are read.
        /// </summary>
        private Tuerkomponente? _tuerkomponente;
        private List<VnBefehlLocalIdentmedium>? _identmedien;
        private List<Transaktion>? _transaktionen;

        [Column("transaction_id")]
        public uint TransactionId { get; set; }

        /// <summary>
        /// A non-nullable long, so every local command row carries a door component id, even while
        /// the Tuerkomponente navigation is still unset.
        /// </summary>
        [Column("tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long TuerkomponenteId { get; set; }
        public Tuerkomponente Tuerkomponente
        {
            get => _tuerkomponente ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Tuerkomponente));
            set => _tuerkomponente = value;
        }

        public List<VnBefehlLocalIdentmedium> Identmedien
        {
            get => _identmedien ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Identmedien));
            set => _identmedien = value;
        }

        public List<Transaktion> Transaktionen
        {
            get => _transaktionen ?? throw new InvalidOperationException("Uninitialized property: " + nameof(Transaktionen));
            set => _transaktionen = value;
        }

        public static new IBaseDataManager<VnBefehlLocal> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IVnBefehleLocalManager>();
        }
    }
}
