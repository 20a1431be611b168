/*
 * Returns a filtered, sorted and paged view of the system log. GetSystemprotokoll narrows the log
 * by an optional time range on Geaendert, by creating users and by event Ids. It then applies
 * localized sorting for the event and the event group and pages the result synchronously into
 * DTOs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager;

/// <inheritdoc />
public class SystemprotokollManager(IApiEnvironment apiEnv)
	: BaseDataManager<Systemprotokoll, SystemprotokollDTO>(apiEnv), ISystemprotokollManager
{
	/// <inheritdoc />
	public PagedResult<SystemprotokollDTO> GetSystemprotokoll(SystemprotokollDTO.ListQueryParameters queryParameters)
	{
		IQueryable<Systemprotokoll> consultations = DbContext.Systemprotokolle;
		if (queryParameters.DateTimeStart != null)
		{
			var dateTimeStart = queryParameters.DateTimeStart.Value;
			// Both time bounds are widened by one second. For example, a start of 10:00:00 also
			// matches a Geaendert of 09:59:59, and an end of 10:05:00 also matches 10:05:01.
			consultations = consultations.Where(e => e.Geaendert >= dateTimeStart.AddSeconds(-1));
		}
		if (queryParameters.DateTimeEnd != null)
		{
			var dateTimeEnd = queryParameters.DateTimeEnd.Value;
			consultations = consultations.Where(e => e.Geaendert <= dateTimeEnd.AddSeconds(1));
		}
		if (queryParameters.Benutzer.Count > 0)
		{
			// When users are given, entries with no creating user are always left out.
			consultations = consultations.Where(e => e.ErstelltBenutzerId != null && queryParameters.Benutzer.Contains(e.ErstelltBenutzerId.Value));
		}
		if (queryParameters.Meldung.Count > 0)
		{
			consultations = consultations.Where(e => queryParameters.Meldung.Contains(e.EreignisId));
		}
		// Sortierung
		consultations = consultations.SortItemsByLocalizedEnum(
			item => item.EreignisId,
			systemEreignis => blueControlAPI.Helper.GlobalEnums.SystemEreignisUebersetzen(systemEreignis, ApiEnvironment.Loc),
			queryParameters,
			nameof(SystemprotokollDTO.EreignisId));
		// Two localized sorts are applied in turn, one on EreignisId and one on EreignisGruppe.
		// Each gets the query parameters and the name of its DTO property.
		consultations = consultations.SortItemsByLocalizedEnum(
			item => item.EreignisGruppe,
			systemEreignisGruppe => blueControlAPI.Helper.GlobalEnums.SystemEreignisGruppeUebersetzen(systemEreignisGruppe, ApiEnvironment.Loc),
			queryParameters,
			nameof(SystemprotokollDTO.EreignisGruppe));
		return PagedResult<SystemprotokollDTO>.GetPagedResult(Mapper, consultations, queryParameters);
	}
}
