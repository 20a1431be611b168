/*
 * Declares BDE file handling: uploading a file into BdeUploadDaten, importing a filtered
 * selection, reloading data by auftragsnummer, and listing stored files, identmedien and
 * tuerkomponenten as paged results.
 */
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Microsoft.AspNetCore.Http;

namespace blueControlAPI.Interface.Worker;

public interface IBdeImportWorker
{
    Task<BdeUploadDaten> UploadBdeFile(IFormFile bdeFile);

    Task ImportFilteredBdeDateiAsync(BdeImportDTO importDto);

    Task<BdeUploadDaten> GetBdeFromDatabaseAsync(long auftragsnummer);
    /// <summary>
    /// Returns a DTO view by auftragsnummer, while GetBdeFromDatabaseAsync returns the raw
    /// BdeUploadDaten.
    /// </summary>
    Task<BdeUploadDTO> GetBdeDtoFromDatabaseAsync(long auftragsnummer);

    /// <summary>
    /// Counterpart of GetBdeDtoFromDatabaseAsync that takes an uploaded file instead of an
    /// auftragsnummer.
    /// </summary>
    Task<BdeUploadDTO> GetBdeDtoFromFile(IFormFile bdeFile);

    /// <summary>
    /// Ruft eine gefilterte, paginierte und sortierte Liste von BdeDateiListDTO ab, wobei für jeden Listeneintrag
    /// ein TuerBdeDetails-Objekt berechnet wird.
    /// </summary>
    Task<PagedResult<BdeDateiListDTO>> ListBdeDateien(BdeDateiListDTO.ListQueryParameters queryParameters);

    Task<PagedResult<BdeIdentmedienListDTO>> ListBdeIdentmedienAsync(BdeKomponentenListDTO.ListQueryParameters queryParameters);

    Task<PagedResult<BdeTuerkomponentenListDTO>> ListBdeTuerkomponentenAsync(BdeKomponentenListDTO.ListQueryParameters queryParameters);
}
