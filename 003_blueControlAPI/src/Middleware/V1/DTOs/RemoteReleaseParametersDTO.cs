/*
 * Holds the parameters of a remote release request and converts its public mode enum into the data
 * manager's ITuerkomponentenManager.RemoteReleaseModus through ModeToRemoteReleaseModus.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

using blueControlAPI.Interface.DataManager;

public record RemoteReleaseParametersDTO(uint? ActuatorNumber, RemoteReleaseParametersDTO.RemoteReleaseMode Mode, DateTimeOffset? ReleaseUntil)
{
    /// <summary>
    /// Members start at 1, so the enum's default value 0 matches no case and fails conversion.
    /// </summary>
    public enum RemoteReleaseMode
    {
        PermanentRelease = 1,
        Reset = 2,
        ReleaseBasedOnDefaultReleaseTime = 3,
        TimedRelease = 4
    }

    /// <summary>
    /// Maps each of the four modes one to one; any other value, such as 0 or a cast integer, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static ITuerkomponentenManager.RemoteReleaseModus ModeToRemoteReleaseModus(RemoteReleaseMode remoteReleaseMode) =>
        remoteReleaseMode switch
        {
            RemoteReleaseMode.PermanentRelease => ITuerkomponentenManager.RemoteReleaseModus
                .DauerhaftFreigeben,
            RemoteReleaseMode.Reset => ITuerkomponentenManager.RemoteReleaseModus.Reset,
            RemoteReleaseMode.ReleaseBasedOnDefaultReleaseTime => ITuerkomponentenManager.RemoteReleaseModus
                .NachFreigabeZeitAusTuerparametern,
            RemoteReleaseMode.TimedRelease => ITuerkomponentenManager.RemoteReleaseModus.FreigabeAufZeit,
            _ => throw new ArgumentOutOfRangeException(nameof(remoteReleaseMode))
        };
}
