/*
 * Logs one action on a locking medium as a row in tblSchliessmedienAktionen: its kind, its
 * creation time, the medium it concerns and, optionally, the programming device used. The creating
 * and changing Benutzer can be reached as navigations, and the static members supply
 * ISchliessmedienAktionenManager and the FeldsteuerungObjektId to generic code.
 */
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using static blueControlAPI.Datamodell.DTO.SchliessmediumAktionDTO;
using Type = blueControlAPI.Datamodell.DTO.SchliessmediumAktionDTO.Type;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// Log entry for an action on a medium. AktionType is the action kind of SchliessmediumAktionDTO.Type,
    /// stored as its number.
    /// </summary>
    [Table("tblSchliessmedienAktionen")]
    public class SchliessmediumAktion : BaseDataFields,  IHasDataManager<SchliessmediumAktion>, IHasFeldsteuerungObjektId<SchliessmediumAktion>
    {
        [Required]
        [Column("type")]
        public Type AktionType { get; set; }
        /// <summary>
        /// DateTime.UtcNow is taken when the object is constructed, not when it is saved, and it is
        /// in UTC; loading a row replaces it with the stored value.
        /// </summary>
        [Required]
        [Column("uhrzeit_erstellt")]
        public DateTime UhrzeitErstellt { get; set; } = DateTime.UtcNow;
        [Column("schliessmedium_id")]
        public long SchliessmediumId { get; set; }
        public Schliessmedium Schliessmedium { get; set; }
        
        /// <summary>
        /// Nullable because an action does not have to involve a programming device, and in that
        /// case the navigation below stays null.
        /// </summary>
        [Column("programmiergeraet_id")]
        public long? ProgrammiergeraetId { get; set; }

        public Programmiergeraet? Programmiergeraet { get; set; }
        
        /// <summary>
        /// Navigations to the user who last changed the entry and the user who created it.
        /// </summary>
        public Benutzer GeaendertBenutzer { get; set; }
        public Benutzer ErstelltBenutzer { get; set; }
        public static IBaseDataManager<SchliessmediumAktion> GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ISchliessmedienAktionenManager>();
        }

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.SchliessmedienAktionen;
    }
}
