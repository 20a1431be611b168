/*
 * Extends the base manager for BdeDatei with steps keyed by auftragsnummer. These save a BdeAufbau
 * with its creation date, update its Berechtigungen, look it up and write protocol entries. One
 * protocol step is marked by komponenten id and an identmedium flag.
 */
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IBdeDateiManager : IBaseDataManager<BdeDatei, WertemengeDTO>
{
    Task AddOrUpdateBdeDateiAsync(long auftragsnummer, DateTime erstellDatum, BdeAufbau schliessplan);

    Task UpdateBdeBerechtigungenAsync(long auftragsnummer, List<GruppenschliessungDTO> newBerechtigungen, List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen);

    BdeDatei? GetByAuftragsnummer(long auftragsnummer);

    Task SetProtokollVerworfen(int komponentenId, bool isIdentmedium = false);

    /// <summary>
    /// Each tuple in bestehendeBerechtigungsgruppen pairs a komponenteId with a set of identmedium
    /// ids and a map from string keys to int sets (changedSpalten).
    /// </summary>
    Task ProtokolliereBerechtigungenFuerVorhandeneIdentmedien(long auftragsnummer, List<Tuerkomponente> neueTuerkomponenten, List<(int komponenteId, HashSet<int> identmediumIds, Dictionary<string, HashSet<int>> changedSpalten)> bestehendeBerechtigungsgruppen, List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen, HashSet<int> whSchliessmediumIdsFromFormerBdeImport, IBlueControlPrincipal principal);
}
