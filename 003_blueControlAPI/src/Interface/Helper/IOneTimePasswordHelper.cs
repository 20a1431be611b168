using blueControlAPI.Datamodell.DTO;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper;

public interface IOneTimePasswordHelper
{
    /// <summary>
    /// Finds the licence key and counter itself; the overload below takes them explicitly.
    /// </summary>
    Task<string> GenerateHotlineCodeAsync(string anlagennummer, SchliessmediumDTO.Bauformen bauform);

    /// <summary>
    /// generates a OneTimePassword with three 4-digits blocks
    /// </summary>
    /// <param name="licencekey"> Licencekey with 12 characters. </param>
    /// <param name="einmalZaehler"> OneTimePasswort index (How many times one OTP was delivered). </param>
    /// <param name="kartenArt"> Cardtyp (I,S,M,A) </param>
    /// <returns> OneTimePassword in the Format 111_1111_1111. </returns>
    string GenerateHotlineCode(string anlagennummer, string licencekey, byte einmalZaehler, char kartenArt);

    /// <summary>
    /// Async variant that looks up licence key and counter from system number and form factor.
    /// </summary>
    Task<bool> ValidateOneTimePasswortAsync(string oneTimePassword, string anlagennummer,
        SchliessmediumDTO.Bauformen bauform);

    /// <summary>
    /// Validates One Time Password.
    /// </summary>
    /// <param name="oneTimePassword"> OTP to validate. </param>
    /// <param name="licencekey"> licencekey to use for generating/calculating. </param>
    /// <param name="kartenArt"> Card type I,S,M,A. </param>
    /// <returns> Returns True if the generated OTP is equal to the <paramref name="oneTimePassword"/>. </returns>
    bool ValidateOneTimePasswort(string oneTimePassword, string licencekey, byte einmalZaehler, string anlagennummer, char kartenArt);

    /// <summary>
    /// Checks a one-time access code without licence key or card type.
    /// </summary>
    bool ValidateOneTimeAccess(string oneTimePassword, string anlagennummer);
}
