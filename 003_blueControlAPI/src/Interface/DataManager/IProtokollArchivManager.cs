using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{ProtokollArchiv}"/>
public interface IProtokollArchivManager : IBaseDataManager<ProtokollArchiv, ProtokollArchivDTO>,
                                           IBaseDataManager<ProtokollArchiv, ProtokollArchivDTO, ProtokollArchivDTO>
{
    /// <summary>
    ///     Person aus der Datenbank werden mit einem unveränderbaren Statistikinfo versehen und in der Datenbank
    ///     abgespeichert.
    /// </summary>
    /// <param name="personId">Person.Id der Person</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    Task DeleteByPersonIdAsync(long personId, IBlueControlPrincipal principal);

    /// <summary>
    ///     Schreibt eine übergebene PDF in das ProtokollArchiv
    /// </summary>
    Task WriteArchivAsync(byte[] dokument, ProtokollArt protokollArt, Schliessmedium schliessmedium,
                          Person person, long? firmaId,
                          IBlueControlPrincipal principal,
                          Sprache sprache);
}
