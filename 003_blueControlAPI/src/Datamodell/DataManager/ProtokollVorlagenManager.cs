using System.Linq.Expressions;
using System.Text.RegularExpressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

public partial class ProtokollVorlagenManager(IApiEnvironment apiEnvironment)
    : BaseDataManager<ProtokollVorlage, ProtokollVorlageDTO>(apiEnvironment),
        IProtokollVorlagenManager
{
    /// <summary>
    /// Matches "{{" followed by one or more word or whitespace characters and "}}", non-greedy so
    /// two placeholders on one line stay separate matches, e.g. "{{A}} and {{B}}" gives two
    /// matches, not one.
    /// </summary>
    [GeneratedRegex(@"\{\{[\w\s]+?\}\}", RegexOptions.IgnoreCase)]
    private static partial Regex PlaceHolderRegex();

    public override Expression<Func<ProtokollVorlage, string>> SearchFieldTyp => e => e.Bezeichnung;
    public override bool WriteAenderungsprotokoll => true;

    public override IQueryable<ProtokollVorlage> EntityQueryBase  =>
        base.EntityQueryBase.Include(e => e.Firma);

    protected override ProtokollVorlageDTO HydrateDto(ProtokollVorlageDTO dto)
    {
        dto.Sprache = GlobalEnums.SpracheUebersetzen(dto.SpracheCbNr, ApiEnvironment.Loc);
        return dto;
    }

    protected override async Task CheckEntityBeforeAddingAsync(
        ProtokollVorlage entity)
    {
        // The validators work on the DTO, so the entity is mapped first to reuse the same checks
        // as the update path.
        var vorlageDto = Mapper.Map<ProtokollVorlageDTO>(entity);

        ValidatePlaceholderAreListed(vorlageDto);
        ValidateIsBezeichnungUnique(vorlageDto);
        ValidateIsFirmaAndLanguageUnique(vorlageDto);

        await base.CheckEntityBeforeAddingAsync(entity);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(ProtokollVorlageDTO entity, ProtokollVorlage entityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        ValidatePlaceholderAreListed(entity);
        // Skipped when the name is unchanged, otherwise the stored row itself would be counted and
        // every update would fail.
        if (entity.Bezeichnung != entityDb.Bezeichnung)
        {
            ValidateIsBezeichnungUnique(entity);
        }

        // Art is part of the uniqueness key, so a change to any of company, language or Art on
        // update runs the uniqueness check.
        if (entity.FirmaId != entityDb.FirmaId || entity.SpracheCbNr != entityDb.SpracheCbNr ||
            entity.Art != entityDb.Art)
        {
            ValidateIsFirmaAndLanguageUnique(entity);
        }

        await base.CheckEntityBeforeUpdateAsync(entity, entityDb, specialFlag, principal);
    }

    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        return (await GetByIdAsync(id))?.Bezeichnung;
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung,
        IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Only looks the name up and never creates a row, returning null when no template has this
        // name.
        return await EntityQueryBase
            .Where(e => e.Bezeichnung == bezeichnung)
            .Select(e => (long?)e.Id)
            .FirstOrDefaultAsync();
    }

    public PagedResult<ProtokollVorlageDTO> GetItems(ProtokollVorlageDTO.QueryParameter queryParameter)
    {
        var items = EntityQueryBase;

        if (queryParameter.Art is not null)
        {
            items = items.Where(e => e.Art == queryParameter.Art);
        }

        // Language is stored as an enum number, so sorting by the Sprache column uses its
        // translated name instead of the numeric value.
        items = items.SortItemsByLocalizedEnum(
            k => k.SpracheCbNr,
            l => GlobalEnums.SpracheUebersetzen(l, ApiEnvironment.Loc),
            queryParameter,
            nameof(ProtokollVorlageDTO.Sprache)
        );

        var pagedResult = PagedResult<ProtokollVorlageDTO>.GetPagedResult(
            ApiEnvironment.Mapper,
            items,
            queryParameter
        );

        // Paging maps only the current page, so the translated language name is filled in
        // afterwards for those rows.
        pagedResult.Data = pagedResult.Data.Select(HydrateDto).ToList();

        return pagedResult;
    }

    /// <summary>
    /// Searches for a template for the given locale. First it tries to find the template for the given company but falls back to the general template (e.g. without customized texts)
    /// </summary>
    /// <param name="art"></param>
    /// <param name="firmaId"></param>
    /// <param name="sprache"></param>
    /// <returns>The template found.</returns>
    public async Task<ProtokollVorlage> FindBySpracheArtAndFirmaAsync(ProtokollArt art, long? firmaId,
        GlobalEnums.Sprache sprache)
    {
        // A company-specific template wins; with a null firmaId or no company match the default
        // (FirmaId null) is used, and missing both throws.
        if (firmaId != null)
        {
            var firma = firmaId.GetValueOrDefault();
            //Try to find the template for the specific company
            var vorlage = await EntityQueryBase.FirstOrDefaultAsync(v =>
                v.Art == art && v.SpracheCbNr == sprache && v.FirmaId == firma);
            if (vorlage is not null)
            {
                return vorlage;
            }
        }

        //if there is no specific text, take the default one
        var defaultVorlage = await EntityQueryBase.FirstOrDefaultAsync(v =>
            v.Art == art && v.SpracheCbNr == sprache && v.FirmaId == null);

        //no welp something probably went wrong
        return defaultVorlage ?? throw new InvalidOperationException("Could not find default template.");
    }

    /// <summary>
    /// White list for placeholder in the given vorlage. Currently, there are for <see cref="ProtokollArt.Aushaendigung" /> and <see cref="ProtokollArt.Rueckgabe" />
    /// </summary>
    /// <param name="vorlage">template to get the whitelist for</param>
    /// <returns>placeholder whitelist for the given template</returns>
    private string[] GetPlaceholderWhiteList(ProtokollVorlageDTO vorlage)
    {
        var loc = ApiEnvironment.Loc;
        var sprache = vorlage.SpracheCbNr;
        // Every Art other than Ausgabeprotokoll gets the return whitelist; the names are localized in
        // the template's own language, so a placeholder valid in one language may be rejected in
        // another.
        return vorlage.Art switch
        {
            ProtokollArt.Ausgabeprotokoll =>
            [
                loc.ValueForKey(L10n.Protokoll.PlatzhalterNachname, sprache),
                loc.ValueForKey(L10n.Protokoll.PlatzhalterVorname, sprache),
                loc.ValueForKey(L10n.Protokoll.PlatzhalterSchliessmediumnummer, sprache),
                loc.ValueForKey(L10n.Protokoll.PlatzhalterUnternehmen, sprache),
                loc.ValueForKey(L10n.Protokoll.PlatzhalterZusatzkennung, sprache),
            ],
            _ =>
            [
                loc.ValueForKey(L10n.Protokoll.PlatzhalterSchliessmediumnummer, sprache),
                loc.ValueForKey(L10n.Protokoll.Schliessmediumnummer, sprache),
                loc.ValueForKey(L10n.Protokoll.PlatzhalterSchliessmediumnummerRueckgabe, sprache),
            ]
        };
    }

    /// <summary>
    /// Checks if the Bezeichnung of a vorlage is unique in the entire system
    /// </summary>
    /// <remarks> Check will <b> ALWAYS </b> fail if the same name already exists for a different firm</remarks>
    /// <param name="vorlage">the vorlage to be checked</param>
    /// <exception cref="UniqueConstraintError">Is thrown if the check is not unique</exception>
    private void ValidateIsBezeichnungUnique(ProtokollVorlageDTO vorlage)
    {
        // Counts across all companies and tracks no own-row exclusion, which is why the update
        // path calls this only when the name changed.
        var cnt = DbContext.ProtokollVorlagen.Count(dbVorlage => dbVorlage.Bezeichnung == vorlage.Bezeichnung);
        if (cnt > 0)
        {
            throw new UniqueConstraintError();
        }
    }

    /// <summary>
    /// Checks if the combination of FirmaId, <see cref="ProtokollVorlage.SpracheCbNr"/> and <see cref="ProtokollVorlage.Art"/> is unique in the system
    /// </summary>
    /// <param name="vorlage">the template to be checked</param>
    /// <exception cref="UniqueConstraintError">Is thrown if the check is not unique</exception>
    private void ValidateIsFirmaAndLanguageUnique(ProtokollVorlageDTO vorlage)
    {
        // For a null FirmaId this compares against rows whose FirmaId is also null, so only one
        // default template per language and Art is accepted.
        var cnt = DbContext.ProtokollVorlagen.Count(dbVorlage =>
            dbVorlage.FirmaId == vorlage.FirmaId &&
            dbVorlage.SpracheCbNr == vorlage.SpracheCbNr &&
            dbVorlage.Art == vorlage.Art);
        if (cnt > 0)
        {
            throw new UniqueConstraintError();
        }
    }

    /// <summary>
    /// Makes sure that all possible placeholders present in the template are in the whitelist for that particular template
    /// </summary>
    /// <param name="vorlage">template to be checked</param>
    /// <exception cref="VorlagenPlaceholderInvalid">the template contains a placeholder that was not in the whitelist</exception>
    private void ValidatePlaceholderAreListed(ProtokollVorlageDTO vorlage)
    {
        var placeholder = FindePlaceHolder(vorlage.Text);
        var whitelist = GetPlaceholderWhiteList(vorlage)
            .ToHashSet(StringComparer.CurrentCultureIgnoreCase);
        foreach (var p in placeholder)
        {
            if (!whitelist.Contains(p))
            {
                Logger.LogError("{placeholder} is not part of the placeholderwhitelist for vorlagen in {language}", p,
                    vorlage.SpracheCbNr);
                throw new VorlagenPlaceholderInvalid();
            }
        }
    }

    /// <summary>
    /// finds place holder in the template text
    /// </summary>
    /// <param name="vorlagenText">the template text</param>
    /// <returns>a list of place holder without the double parenthesis</returns>
    private static List<string> FindePlaceHolder(string? vorlagenText)
    {
        var placeholder = new List<string>();
        // A null text becomes an empty span and yields no matches, so the null-forgiving access
        // below is only reached when the text is non-null.
        foreach (var match in PlaceHolderRegex().EnumerateMatches(vorlagenText.AsSpan()))
        {
            // Strips the two opening and two closing braces, e.g. a 9-character match "{{Name}}"
            // at index 5 yields Substring(7, 4) = "Name"; the regex guarantees at least one inner
            // character, so the length is never negative.
            placeholder.Add(vorlagenText!.Substring(match.Index + 2, match.Length - 4));
        }

        return placeholder;
    }
}
