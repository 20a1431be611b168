using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class KommunikationsgruppenManager : BaseWertemengenManager<Kommunikationsgruppe, KommunikationsgruppeDTO>, IKommunikationsgruppenManager
{
	/// <summary>
	/// Initialisiert eine neue Instanz der Klasse DataManager.
	/// </summary>
	/// <param name="apiEnv">Die ASP.NET API Umgebung.</param>
	public KommunikationsgruppenManager(IApiEnvironment apiEnv) : base(apiEnv)
	{
	}

	/// <summary>
	/// Gibt zurück, ob die Manipulationen der Entitäten protokolliert werden sollen
	/// </summary>
	public override bool WriteAenderungsprotokoll => true;

	/// <summary>
	/// Gibt zurück, ob das Vorabrufen der Stammdatenanzahl von der Datenbank genutzt werden soll
	/// </summary>
	public override bool UsePreCacheCounter => true;

	/// <summary>
	/// Gibt eine Liste der Stammdaten zurück
	/// </summary>
	/// <param name="queryParameters">Die Abfrage-Parameter.</param>
	/// <returns>
	/// Liste der Stammdaten als paginiertes Ergebnis
	/// </returns>
	public PagedResult<KommunikationsgruppeDTO> GetItems(KommunikationsgruppeDTO.ListQueryParameters queryParameters)
	{
		var query = EntityQueryBase;
		var pagedResult =
			PagedResult<KommunikationsgruppeDTO>.GetPagedResult(Mapper, query, queryParameters.Page, queryParameters.PageSize,
				queryParameters.SortBy, queryParameters.Sort);
		return pagedResult;
	}
	public async Task DeleteGruppeAsync(Kommunikationsgruppe entity)
	{
		// Deletes only when no door component refers to the group; otherwise the check throws, so
		// the delete is never reached.
		bool isDeletePossible = await IsDeletePossibleAsync(entity);
		if (isDeletePossible)
		{
			await DeleteAsync(entity, ApiEnvironment.GetUserPrincipal(), AktionsTyp.Geloescht, true);
		}
	}

	public void UploadKomplett(Kommunikationsgruppe entity)
	{
		_ = entity.Aktiv;
	}

	private async Task<bool> IsDeletePossibleAsync(Kommunikationsgruppe entity)
	{
		var gruppenZugeordneteTuerkomponenten = DbContext.Tuerkomponenten;
		// Checks the unfiltered door component table, so references from every tenant block the
		// delete.
		if (!await gruppenZugeordneteTuerkomponenten.AnyAsync(t => t.KommunikationsgruppeId == entity.Id))
		{
			return true;
		}
		var tuerkomponentenManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();
		// Reads the WHU id for the error message through the manager's query, which may be
		// filtered; if nothing is found there, the message gets an empty text.
		var lanbeNex = await tuerkomponentenManager.EntityQueryBase.Where(t => t.KommunikationsgruppeId == entity.Id).Select(tk => (long?)tk.LanbeNex).FirstOrDefaultAsync();
		string lanbeNexText = (lanbeNex.HasValue) ? lanbeNex.Value.ToString() : "";
		throw new DeleteKommunikationsgruppeNotAllowed(lanbeNexText);
	}
}
