/*
 * Maps tblPreCacheCounter, one counter row per object id, with its own creation and change columns
 * instead of inheriting BaseDataFields. It implements none of the generic data-manager interfaces.
 * Its static GetDataManager is not marked new and returns the specific IPreCacheCounterManager
 * directly.
 */
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblPreCacheCounter")]
    public class PreCacheCounter
    {
        /// <summary>
        /// The object id itself is the primary key, so there can be at most one counter row per
        /// object id.
        /// </summary>
        [Key]
        [Column("objekt_id")]
        public long ObjektId { get; set; }

        [Required]
        [Column("counter")]
        public long Counter { get; set; }

        [Column("erstellt_benutzer_id")]
        public long? ErstelltBenutzerId { get; set; }

        [Column("erstellt")]
        public DateTime? Erstellt { get; set; }

        [Column("geaendert_benutzer_id")]
        public long? GeaendertBenutzerId { get; set; }

        [Column("geaendert")]
        public DateTime? Geaendert { get; set; }

        /// <summary>
        /// Non-nullable like Counter, so a new instance starts both at 0 until they are set.
        /// </summary>
        [Column("counterseverity")]
        public long CounterSeverity { get; set; }

        public static IPreCacheCounterManager GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<IPreCacheCounterManager>();
        }
    }
}
