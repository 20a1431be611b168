/*
 * Maps table tblTuerkomponentenZeitprofile, a link row that pairs a Tuerkomponente id with a
 * Zeitprofil id and adds an integer offset.
 */
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblTuerkomponentenZeitprofile")]
    public class TuerkomponentenZeitprofil : BaseDataFields, IHasBezeichnung
    {
        [Column("tuerkomponente_id")]
        [ForeignKey("TuerkomponenteId")]
        public long TuerkomponenteId { get; set; }

        [Column("zeitprofil_id")]
        [ForeignKey("ZeitprofilId")]
        public long ZeitprofilId { get; set; }

        [Column("offset")]
        public int Offset { get; set; }

        /// <summary>
        /// Always an empty string: the row has no name of its own, but the class must still satisfy
        /// IHasBezeichnung.
        /// </summary>
        public string Bezeichnung => string.Empty;

        /// <summary>
        /// The class does not implement IHasDataManager, and this static is not declared new; it
        /// returns the specific manager interface rather than IBaseDataManager.
        /// </summary>
        public static ITuerkomponentenZeitprofileManager GetDataManager(IApiEnvironment apiEnvironment)
        {
            return apiEnvironment.ResolveService<ITuerkomponentenZeitprofileManager>();
        }
    }
}
