using System.Linq.Expressions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.General;
using blueControlAPI.Resources.Localization;
using EventListLevelReachedWhCommEvent = blueControlAPI.WhComm.Events.TransponderEvent.Types.EventListLevelReached;

namespace blueControlAPI.Datamodell.DataManager.Events.Details.Tuerkomponente;

/// <summary>
/// Liefert für das Event <see cref="EventListLevelReachedWhCommEvent"/> den Suchfilter und die <see cref="IResultModel"/>-Instanz.
/// </summary>
public class TkEventListLevelReachedEventDetailDataProvider
{
    private readonly IApiEnvironment apiEnvironment;

    /// <summary>
    /// Liefert für das Event <see cref="EventListLevelReachedWhCommEvent"/> den Suchfilter und die <see cref="IResultModel"/>-Instanz.
    /// </summary>
    /// <param name="apiEnvironment">Das API-Environment.</param>
    public TkEventListLevelReachedEventDetailDataProvider(IApiEnvironment apiEnvironment)
    {
        this.apiEnvironment = apiEnvironment;
    }

    /// <summary>
    /// Liefert einen Filter, der basierend auf den angegebenen Filtern bestimmt, ob ein <see cref="Event"/> dem Event <see cref="EventListLevelReachedWhCommEvent"/> entspricht.
    /// <br/>
    /// <br/>
    /// Falls der Filter <see cref="EventDetailFilter.EventlisteFastVoll"/> gesetzt ist, wird ein Filter zurückgegeben, 
    /// der prüft, ob ein <see cref="EventTkEventListLevelReached"/>-Eintrag mit passender EventId existiert.
    /// </summary>
    /// <param name="filters">Eine Auflistung an EventDetailFilter-Enums für die Prüfung.</param>
    /// <returns>Liefert einen Filterausdruck für <see cref="Event"/> oder null, falls für die angegebenen Filter kein Filter möglich ist.</returns>
    public Expression<Func<Event, bool>>? GetDetailFilter(IReadOnlyCollection<EventDetailFilter> filters) =>
        filters.Contains(EventDetailFilter.EventlisteFastVoll)
            ? ev => apiEnvironment.DbContext.EventTkEventListLevelReached.Any(eventDetail => eventDetail.EventId == ev.Id)
            : null;

    /// <summary>
    /// Liefert den Eintrag in Tabelle <see cref="EventTkEventListLevelReached"/> zurück.
    /// </summary>
    /// <param name="eventId">Die EventId anhand derer das Event gesucht und ausgelesen werden soll.</param>
    /// <returns>Ein String mit den Informationen des EventDetails, oder <see cref="string.Empty"/>, falls keins gefunden werden konnte.</returns>
    public string GetDetailInfoText(long eventId)
    {
        // SingleOrDefault throws if more than one detail row exists for the same event id.
        var dbEvent = apiEnvironment.DbContext.EventTkEventListLevelReached.SingleOrDefault(e => e.EventId == eventId);
        if (dbEvent is null)
        {
            return string.Empty;
        }

        // Each set list flag contributes one localized text, in the fixed order below; with no
        // flag set the result is an empty string.
        var translationIdentifiers = GetDetailInfoLocalizationPlaceholders(dbEvent);
        var translations = translationIdentifiers.Select(ph => apiEnvironment.Loc[ph].Value);
        // Example: ListAccess and ListTime set gives the two translations joined as "access text,
        // time text".
        return string.Join(", ", translations);
    }

    /// <summary>
    /// Ermittelt anhand der Eigenschaften von <see cref="EventTkEventListLevelReached"/> die für die Darstellung der Details ausgewählten Localization-Identifier
    /// und liefert sie als Auflistung zurück.
    /// </summary>
    /// <param name="event">Das Event-Objekt, dessen Eigenschaften zur Ermittlung der Localization-Identifier herangezogen werden.</param>
    /// <returns>Die ermittelten Localization-Identifier-Konstanten.</returns>
    private static IEnumerable<string> GetDetailInfoLocalizationPlaceholders(EventTkEventListLevelReached @event)
    {
        if (@event.ListAccess)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListAccess;
        }

        if (@event.ListDevelopment)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListDevelopment;
        }

        if (@event.ListHardware)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListHardware;
        }

        if (@event.ListMemory)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListMemory;
        }

        if (@event.ListOthers)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListOthers;
        }

        if (@event.ListPower)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListPower;
        }

        if (@event.ListProgramming)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListProgramming;
        }

        if (@event.ListReset)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListReset;
        }

        if (@event.ListTime)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListTime;
        }

        if (@event.ListUpdate)
        {
            yield return L10n.EventDetailInfo.TkEventListLevelReached_ListUpdate;
        }
    }
}
