using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.General;
using System.Threading.Tasks;

namespace blueControlAPI.Helper;

/// <summary>
/// For entities that build their own field change log entry for a given property. The result is
/// optional, so an entity may produce no entry.
/// </summary>
public interface IHasAenderungSonderlocke : IHasFeldsteuerungObjektId
{
    /// <summary>
    /// Both entities are passed as object, so an implementation has to cast them to its own type.
    /// </summary>
    Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, object alteEntity, object neueEntity, string propertyName);
}
