/*
 * Stores issue and return protocol documents per person and locking medium, and lists or deletes
 * them. Writing creates one archive row linked to the person, the medium and an optional company.
 * It fills either the issue or the return date, user and document, and adds the row without a
 * transaction of its own. Listing applies sorting on the Sprache and Art columns by translated
 * text before paging, and deletion removes all rows of one person, passing the acting user.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;

namespace blueControlAPI.Datamodell.DataManager;

public class ProtokollArchivManager : BaseDataManager<ProtokollArchiv, ProtokollArchivDTO>, IProtokollArchivManager
{
    /// <summary>
    /// Gives the UTC time stored as the issue or return date of a new archive row.
    /// </summary>
    private readonly TimeProvider _timeProvider;

    public ProtokollArchivManager(IApiEnvironment apiEnv)
        : base(apiEnv)
    {
        _timeProvider = apiEnv.ResolveService<TimeProvider>();
    }

    public async Task DeleteByPersonIdAsync(long personId, IBlueControlPrincipal principal)
    {
        // Hands the query for all of this person's rows to SafeExecuteDeleteAsync, together with
        // the acting user resolved from the principal.
        await DbContext.SafeExecuteDeleteAsync(DbContext.ProtokollArchive.Where(it => it.PersonId == personId),
            await GetBenutzerAsync(principal));
    }

    public async Task WriteArchivAsync(byte[] dokument, ProtokollArt protokollArt, Schliessmedium schliessmedium, Person person, long? firmaId,
        IBlueControlPrincipal principal, GlobalEnums.Sprache sprache)
    {
        // Both the foreign key ids and the navigation objects are set, so the passed person and
        // medium are referenced by the new row.
        var archiv = new ProtokollArchiv
        {
            Art = protokollArt,
            FirmaId = firmaId,
            Sprache = sprache,
            PersonId = person.Id,
            Person = person,
            SchliessmediumId = schliessmedium.Id,
            Schliessmedium = schliessmedium
        };

        // Any art other than Ausgabeprotokoll fills the return fields, not only
        // Rueckgabeprotokoll. principal.UserId is recorded as the user who handed out or took back
        // the medium.
        if (protokollArt == ProtokollArt.Ausgabeprotokoll)
        {
            archiv.AusgabeProtokollDatum = _timeProvider.GetUtcNow().UtcDateTime;
            archiv.AusgabeProtokollBenutzerId = principal.UserId;
            archiv.AusgabeProtokollDokument = dokument;
        }
        else
        {
            archiv.RueckgabeProtokollDatum = _timeProvider.GetUtcNow().UtcDateTime;
            archiv.RueckgabeProtokollBenutzerId = principal.UserId;
            archiv.RueckgabeprotokollDokument = dokument;
        }

        // This opens no transaction of its own, which lets the archive entry be stored together
        // with the caller's other changes.
        await AddAsync(archiv, principal, withTransaction: false);
    }

    public override async Task<PagedResult<ProtokollArchivDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters)
    {
        // Sprache and Art are enums. These calls pass a translation function and a column name to
        // SortItemsByLocalizedEnum, so a sort on "Sprache" or "Art" can use the translated text.
        var protokollArchivQuery = EntityQueryBase
            .SortItemsByLocalizedEnum(item => item.Sprache, sprache => GlobalEnums.SpracheUebersetzen(sprache, ApiEnvironment.Loc), queryParameters, "Sprache")
            .SortItemsByLocalizedEnum(item => item.Art, art => ProtokollArtUebersetzen(art, ApiEnvironment.Loc), queryParameters, "Art");
        var result = await PagedResult<ProtokollArchivDTO>.GetPagedResultAsync(Mapper, protokollArchivQuery, queryParameters);

        return result;
    }

    #region private methods

    /// <summary>
    /// Maps the two known arts to the localization keys Protokollart._0 and Protokollart._1; any
    /// other value throws ArgumentOutOfRangeException.
    /// </summary>
    private static string ProtokollArtUebersetzen(ProtokollArt art, IStringLocalizer<L10n> loc)
    {
        switch (art)
        {
            case ProtokollArt.Ausgabeprotokoll:
                return loc.ValueForKey(L10n.Protokollart._0);
            case ProtokollArt.Rueckgabeprotokoll:
                return loc.ValueForKey(L10n.Protokollart._1);
            default:
                throw new ArgumentOutOfRangeException(nameof(art));
        }
    }

    #endregion
}
