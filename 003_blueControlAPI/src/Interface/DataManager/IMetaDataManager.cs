using blueControlAPI.Datamodell.DTO;
using System.Text.Json;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
///     Schnittstelle für die Kommunikation mit der Datenbank im Zusammenhang mit dem Last Update der Datenbank
/// </summary>
public interface IMetaDataManager
{
    /// <summary>
    ///     Kapselt alle Informationen die aus Meta-Tables in die DTO abgefüllt werden.
    ///     Build-Informationen für die Hardware und die sonstigen Dienste.
    /// </summary>
    /// <param name="datenbankId">Wird von außerhalb, z.B. des Controllers übergeben</param>
    Task<MetaDataDTO> GetBuildInfoAsync(long datenbankId);

    /// <summary>
    ///     Serialisiert die notwendigen Keys zu einem entschlüsselten JSON Dokument.
    /// </summary>
    Task<string> GetServiceKeysAsJsonAsync(string password);
}
