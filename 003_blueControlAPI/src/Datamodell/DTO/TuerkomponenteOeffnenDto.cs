/*
 * Carries a door-component opening request made of an optional actor number, an opening mode and
 * an end time that only matters for timed release. It also maps the API mode onto the manager's
 * remote release mode, member by member with the same names.
 */
using blueControlAPI.Interface.DataManager;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <param name="FreigabeBis">Wirkt sich nur bei <see cref="TueroeffnungsModus.FreigabeAufZeit"/> aus</param>
public record TuerkomponenteOeffnenDto(
	uint? AktorNummer,
	TuerkomponenteOeffnenDto.TueroeffnungsModus Modus,
	DateTimeOffset? FreigabeBis
)
{
	/// <summary>
	/// Values start at 1, so default(TueroeffnungsModus), which is 0, is not a defined member.
	/// </summary>
	public enum TueroeffnungsModus
	{
		DauerhaftFreigeben = 1,
		Reset = 2,
		NachFreigabeZeitAusTuerparametern = 3,
		FreigabeAufZeit = 4
	}

	/// <summary>
	/// Any undefined value, such as 0 cast from unvalidated input, throws
	/// ArgumentOutOfRangeException instead of reaching the manager.
	/// </summary>
	internal static ITuerkomponentenManager.RemoteReleaseModus TueroeffnungsModusToRemoteReleaseModus(TueroeffnungsModus remoteReleaseMode)
		=> remoteReleaseMode switch
		{
			TueroeffnungsModus.DauerhaftFreigeben => ITuerkomponentenManager.RemoteReleaseModus.DauerhaftFreigeben,
			TueroeffnungsModus.Reset => ITuerkomponentenManager.RemoteReleaseModus.Reset,
			TueroeffnungsModus.NachFreigabeZeitAusTuerparametern => ITuerkomponentenManager.RemoteReleaseModus.NachFreigabeZeitAusTuerparametern,
			TueroeffnungsModus.FreigabeAufZeit => ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit,
			_ => throw new ArgumentOutOfRangeException(nameof(remoteReleaseMode))
		};
}
