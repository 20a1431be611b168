using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager
{
    public interface ILanbenexResolver
    {
        /// <summary>
        /// Reports which kind of object uses the LANBENEX and, through OptionalResult, whether an
        /// object id was found at all.
        /// </summary>
        Task<(LanbenexUniqueCheckResultDTO.Objekt objekt, OptionalResult<long?> objektID)> CheckLanbenexIsInUseAsync(uint lanbenex, CancellationToken cancellationToken);
    }
}
