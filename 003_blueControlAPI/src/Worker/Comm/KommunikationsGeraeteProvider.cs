/*
 * Lists stored communication devices as ComServer entries in the shared device list, reading them
 * without change tracking and streaming the results asynchronously.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.Comm;


public class KommunikationsGeraeteProvider : IGeraeteProvider
{
	IKommunikationsgeraeteManager kommunikationsgeraeteManager;
	public KommunikationsGeraeteProvider(IKommunikationsgeraeteManager kommunikationsgeraeteManager)
	{
		this.kommunikationsgeraeteManager = kommunikationsgeraeteManager;
	}

	public GeraeteType HandledGeraeteType => GeraeteType.ComServer;

	/// <summary>
	/// Returns an empty sequence when the filter names another type; a null filter means no
	/// filtering. Each entry has a null LanbeNex and an empty last text field, and the manufacturer
	/// number fills the slot that the Zkz list leaves null.
	/// </summary>
	public IAsyncEnumerable<GeraeteDTO> ListAllItemsAsync(GeraeteType? nurGeraeteType = null)
	{
		if (nurGeraeteType != null && nurGeraeteType != GeraeteType.ComServer)
			return AsyncEnumerable.Empty<GeraeteDTO>();
		return kommunikationsgeraeteManager.EntityQueryBase.AsNoTracking().Select(kommunikationsgeraet => new GeraeteDTO(
			kommunikationsgeraet.Id,
			null,
			GeraeteType.ComServer,
			kommunikationsgeraet.COMServerHerstellerCbNr,
			kommunikationsgeraet.Bezeichnung,
			kommunikationsgeraet.IpOrHost,
			kommunikationsgeraet.Port,
			"",
			kommunikationsgeraet.Geaendert)).AsAsyncEnumerable();
	}

	/// <summary>
	/// Always false: entries from this provider carry no LanbeNex, so they never clash with one.
	/// </summary>
	public Task<bool> HasAlreadyGeraetWithLanbeNex(long lanbeNex)
	{
		return Task.FromResult(false);
	}
}
