using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Datamodell.DataManager
{
  public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
  {
  }
}
