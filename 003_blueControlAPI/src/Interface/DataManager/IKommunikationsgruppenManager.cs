using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Kommunikationsgruppe}"/>
public interface IKommunikationsgruppenManager : IBaseDataManager<Kommunikationsgruppe, KommunikationsgruppeDTO>,
                                                 IBaseDataManager<Kommunikationsgruppe, KommunikationsgruppeDTO, KommunikationsgruppeDTO>
{
    /// <inheritDoc cref="IBaseDataManager{Kommunikationsgruppe}.GetItems"/>
    new PagedResult<KommunikationsgruppeDTO> GetItems(
        KommunikationsgruppeDTO.ListQueryParameters queryParameters);

    /// <summary>
    ///     Dadurch wird der blueControl so gekonfigt, dass die Kommunikationsgerätegruppe vollständig gelöscht wird.
    ///     <br />
    ///     Zusätzlich werden die Hardwaregeräte wiederhergestellt.
    /// </summary>
    Task DeleteGruppeAsync(Kommunikationsgruppe entity);

    /// <summary>
    ///     Diese Methode überträgt eine gesamte Topologie inlusive aller Hardwaregeräte in die Datenbank oder aktualisiert diese
    /// </summary>
    /// <param name="entity">Gruppenobjekt der topologie</param>
    void UploadKomplett(Kommunikationsgruppe entity);
}
