using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell
{
    /// <summary>
    /// One version of a named key; KeyId holds the name of the KeyNo value.
    /// </summary>
    [Table("tblKryptokeys")]
    public class Kryptokey : BaseDataFields, IHasDataManager<Kryptokey>
    {
        [Column("version")]
        public int Version { get; set; }

        [Column("key_id")]
        public string KeyId { get; set; } = "";

        [Column("key")]
        public string Key { get; set; } = "";

        public static IBaseDataManager<Kryptokey> GetDataManager(IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<IKryptokeysManager>();
    }
}
