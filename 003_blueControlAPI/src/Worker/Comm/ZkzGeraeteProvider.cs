/*
 * Lists Zkz units reached directly rather than through a communication device, and checks whether
 * such a unit already uses a given LanbeNex.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
namespace blueControlAPI.Worker.Comm;

public class ZkzGeraeteProvider : IGeraeteProvider
{
	IZkzManager zkzManager;
	const GeraeteType GeraetType = GeraeteType.Zkz;
	public ZkzGeraeteProvider(IZkzManager zkzManager)
	{
		this.zkzManager = zkzManager;
	}
	public GeraeteType HandledGeraeteType => GeraeteType.Zkz;

	public IAsyncEnumerable<GeraeteDTO> ListAllItemsAsync(GeraeteType? nurGeraeteType = null)
	{
		if (nurGeraeteType != null && nurGeraeteType != GeraeteType.Zkz)
			return AsyncEnumerable.Empty<GeraeteDTO>();
		// Units with a KommunikationsgeraetId are left out because they sit behind a communication
		// device. A missing host becomes "" and a missing port becomes 0.
		return zkzManager.EntityQueryBase.Where(it=>it.KommunikationsgeraetId==null).AsNoTracking().Select(zkz => new GeraeteDTO(
			zkz.Id,
            zkz.LanbeNex,
			GeraeteType.Zkz,
			null,
			zkz.Bezeichnung,
			zkz.IpOrHost ?? "",
			zkz.Port ?? 0,
			"",
			zkz.Geaendert)).AsAsyncEnumerable();
	}

	/// <summary>
	/// Uses the same KommunikationsgeraetId == null filter as the list, so a LanbeNex used only by
	/// a unit behind a communication device is not reported as taken.
	/// </summary>
	public async Task<bool> HasAlreadyGeraetWithLanbeNex(long lanbeNex)
	{
		return await zkzManager.EntityQueryBase.Where(it => it.KommunikationsgeraetId == null).AnyAsync(zkz => zkz.LanbeNex == lanbeNex);
	}
}
