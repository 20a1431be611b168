/*
 * Maps a row of tblBerechtigungsgruppen with a required group name, an optional Mandant and
 * Sondernummer, two BDE number columns, and the lists of its LdapGroupMapping and
 * EntraIdGroupMapping entries. Its static members resolve IBerechtigungsgruppenManager as the data
 * manager and return the Berechtigungsgruppe FeldsteuerungObjektId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

using IServiceResolver = blueControlAPI.Interface.Helper.DependencyInjection.IServiceResolver;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblBerechtigungsgruppen")]
    public class Berechtigungsgruppe : BaseDataFields, IHasDataManager<Berechtigungsgruppe>, IHasFeldsteuerungObjektId<Berechtigungsgruppe>
    {
        /// <summary>
        /// The required modifier makes the compiler insist that every object initializer sets the
        /// name, so normal construction cannot leave it out.
        /// </summary>
        [Column("gruppenbezeichnung")]
        public required string Gruppenbezeichnung { get; set; }
        [Column("mandant_id")]
        [ForeignKey(nameof(MandantId))]
        public long? MandantId { get; set; }
        public Mandant? Mandant { get; set; }
        [Column("sondernummer")]
        public int? Sondernummer { get; set; }
        [Column("bdeAuftragsnummer")]
        public long BdeAuftragsnummer { get; set; }
        [Column("bdeGroupId")]
        public int BdeGroupId { get; set; }
        /// <summary>
        /// Both mapping lists start empty, so the mappings of a new group can be filled or
        /// enumerated without null checks.
        /// </summary>
        public List<LdapGroupMapping> LdapGroupMappings { get; set; } = [];
        public List<EntraIdGroupMapping> EntraIdGroupMappings { get; set; } = [];

        public static IBaseDataManager<Berechtigungsgruppe> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IBerechtigungsgruppenManager>();

        public static FeldsteuerungObjektId GetFeldsteuerungObjektId() => FeldsteuerungObjektId.Berechtigungsgruppe;
    }
}
