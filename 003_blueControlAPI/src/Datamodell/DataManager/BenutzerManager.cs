/*
 * Manages Benutzer records: reads are narrowed to the current mandant, passwords are hashed and
 * checked, and programming-card assignments are kept in step with user changes. EntityQueryBase
 * and the external id lookups obtain their filter from GetMandantFilter, which keeps the last
 * built expression in _mandantFilterCache so repeated calls for the same Mandant instance reuse
 * it. The add and update hooks hash plain passwords, validate ExportParams and device/card
 * assignment, and move cards through ProgrammierkartenManager. Login bookkeeping, password policy
 * checks, anonymisation and the mandant filter builders round out the class.
 */
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Passwort;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// The primary constructor hands the environment to BaseDataManager, which supplies ApiEnvironment,
/// DbContext, Mapper, EntityDbSet and the hook methods overridden below.
/// </summary>
public class BenutzerManager(IApiEnvironment apiEnv)
    : BaseDataManager<Benutzer, BenutzerDTO>(apiEnv), IBenutzerManager
{
    /// <summary>
    /// Used by GetItems through ContainsByField, so the free-text filter matches against
    /// BenutzerName only.
    /// </summary>
    public override Expression<Func<Benutzer, string?>> SearchFieldTyp => e => e.BenutzerName;

    public override bool WriteAenderungsprotokoll => true;
    public override bool UsePreCacheCounter => true;

    /// <summary>
    /// Holds at most one entry: a weak reference to the Mandant the filter was built for, plus that
    /// filter. BuildMandantFilterWithCache compares the stored instance by reference, so a
    /// different Mandant object with the same Id rebuilds the filter.
    /// </summary>
    private (WeakReference<Mandant> Mandant, (Expression<Func<Benutzer, bool>> Expression, Lazy<Func<Benutzer, bool>> Compiled) Filter)? _mandantFilterCache;

    public override IQueryable<Benutzer> EntityQueryBase
    {
        get
        {
            // When no mandant is set, GetMandantFilter returns null and the base query is returned
            // without a Where clause.
            var filter = GetMandantFilter();
            return filter.HasValue
                ? base.EntityQueryBase.Where(filter.Value.filter)
                : base.EntityQueryBase;
        }
    }

    public override Benutzer? GetByIdExternal(long id)
    {
        // The helper receives the mandant filter, or null when no mandant is set, so these
        // external lookups follow the same narrowing as EntityQueryBase.
        return EntityDbSet.GetByIdWithFilter(id, GetMandantFilter());
    }

    public override async Task<Benutzer?> GetByIdExternalAsync(long id)
    {
        return await EntityDbSet.GetByIdWithFilterAsync(id, GetMandantFilter());
    }

    public override async Task<SortedList<long, Benutzer?>> GetByIdsExternalAsync(IReadOnlyCollection<long> ids)
    {
        return await EntityDbSet.GetByIdsWithFilterAsync(ids, GetMandantFilter());
    }

    protected override string SetProtokollIndexBezeichnung(Benutzer entity, AktionsTyp aktionsTyp)
    {
        // A null entity gives an empty label; otherwise the label is "name, id", for example
        // "mueller, 42".
        if (entity == null)
            return "";

        return $"{entity.BenutzerName}, {entity.Id}";
    }

    protected override BenutzerDTO HydrateDto(BenutzerDTO benutzerDto)
    {
        // Both flags come from the user's group, not the user row: card login reads
        // Benutzergruppe.AnmeldungMitKarte, defaulting to false when the group is not found, and
        // admin status comes from the group permissions manager.
        benutzerDto.WithCardAuthentication = WithCardAuthentication(benutzerDto.BenutzergruppeId);
        benutzerDto.IsAdmin = IsAdmin(benutzerDto.BenutzergruppeId);

        return benutzerDto;
    }

    protected override async Task<BenutzerDTO> HydrateDtoAsync(BenutzerDTO benutzerDto)
    {
        benutzerDto.WithCardAuthentication = await WithCardAuthenticationAsync(benutzerDto.BenutzergruppeId);
        benutzerDto.IsAdmin = await IsAdminAsync(benutzerDto.BenutzergruppeId);

        return benutzerDto;
    }

    public override async Task<List<BenutzerDTO>> GetItemListAsync()
    {
        // Users with Systembenutzer null or false are listed; only rows where it is true are
        // hidden.
        return await EntityDtoQueryBase.Where(p => p.Systembenutzer != true).ToListAsync();
    }

    protected override async Task ChangeEntityBeforeAddingAsync(Benutzer entity, IBlueControlPrincipal principal)
    {
        // The plain password in Passwort is replaced by its hash before the assignment check,
        // which may throw and abort the add.
        CreatePwdSaltAndDbKeyDerivation(entity, entity.Passwort);
        await CheckProgrammiergeraetAndProgrammierkarteAssignmentAsync(entity);
    }

    protected override async Task ChangeEntityBeforeAddingRangeAsync(IReadOnlyList<Benutzer> entityList,
        IBlueControlPrincipal principal)
    {
        foreach (var benutzer in entityList)
        {
            CreatePwdSaltAndDbKeyDerivation(benutzer, benutzer.Passwort);
            await CheckProgrammiergeraetAndProgrammierkarteAssignmentAsync(benutzer);
        }
    }

    protected override async Task AfterAddingAsync(Benutzer entity, IBlueControlPrincipal principal)
    {
        // Users without a card need no follow-up; otherwise the card is linked to the user through
        // its new Id.
        if (!entity.ProgrammierkarteId.HasValue)
            return;

        var programmierkartenManager = ApiEnvironment.ResolveService<IProgrammierkartenManager>();
        await programmierkartenManager.ProgrammierkarteBenutzerZuordnungAsync(entity.ProgrammierkarteId.Value, entity.Id,
            principal, false);
    }

    protected override async Task AfterAddingRangeAsync(IReadOnlyList<Benutzer> entityList, IBlueControlPrincipal principal)
    {
        foreach (var benutzer in entityList)
            await AfterAddingAsync(benutzer, principal);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(BenutzerDTO entity, Benutzer entityDb, bool specialFlag,
        IBlueControlPrincipal principal)
    {
        // The DTO is mapped to a Benutzer with AutoMapper so that both overloads share one set of
        // checks.
        await CheckEntityBeforeUpdateAsync(Mapper.Map<Benutzer>(entity), entityDb, specialFlag, principal);
    }

    protected override async Task CheckEntityBeforeUpdateAsync(Benutzer entity, Benutzer entityDb, bool specialFlag,
        IBlueControlPrincipal principal)
    {
        // The device and card assignment check runs only when specialFlag is true.
        if (specialFlag)
            await CheckProgrammiergeraetAndProgrammierkarteAssignmentAsync(entity);
        
        var exportParams = entity.ExportParams;
        
        if (string.IsNullOrEmpty(exportParams))
            return;
        
        // Expected form is three parts joined by "§§§": a delimiter (";", ",", "TAB" or any single
        // character), a quote ("'", '"' or empty), and "true" or "false". The limit of 4 makes a
        // surplus separator produce four parts, so it fails the Length 3 test. For example,
        // ";§§§'§§§true" passes, while ";§§§'" has two parts and throws.
        var parts = exportParams.Split("§§§", 4);
        
        if (parts is not { Length: 3 }
            || parts[0] is not (";" or "," or "TAB" or { Length: 1 }) 
            || parts[1] is not ("'" or "\"" or "") 
            || parts[2] is not ("false" or "true"))
        {
            var values = $"{nameof(Benutzer)} - {nameof(Benutzer.ExportParams)} - {exportParams}";
            throw new WrongFormatOrContentOfEntityField(values);
        }
    }

    /// <summary>
    /// This DTO overload never rehashes. It only back-fills Passwort and Salt onto the stored row
    /// when that row has no password.
    /// </summary>
    protected override async Task ChangeEntityBeforeUpdateAsync(Benutzer entityToDb, BenutzerDTO newEntityData,
        Benutzer oldEntityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        //benutzer wird ohne Passwort bearbeitet
        if (string.IsNullOrEmpty(oldEntityDb.Passwort))
        {
            oldEntityDb.Passwort = entityToDb.Passwort;
            oldEntityDb.Salt = entityToDb.Salt;
        }

        // Card transitions: none to some assigns the new card, some to none sends the old card to
        // the depot, and a change does both in that order. When old and new cards are equal,
        // including both null, nothing happens.
        if (entityToDb.ProgrammierkarteId.HasValue && !oldEntityDb.ProgrammierkarteId.HasValue)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            await programmierkartenManager.ProgrammierkarteBenutzerZuordnungAsync(
                entityToDb.ProgrammierkarteId.Value, entityToDb.Id, principal, false);
        }
        else if (entityToDb.ProgrammierkarteId == null && oldEntityDb.ProgrammierkarteId != null)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            await programmierkartenManager.ProgrammierkarteToDepotAsync(oldEntityDb.ProgrammierkarteId.Value, principal,
                false, false);
        }
        else if (entityToDb.ProgrammierkarteId != oldEntityDb.ProgrammierkarteId)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            await programmierkartenManager.ProgrammierkarteToDepotAsync(oldEntityDb.ProgrammierkarteId.Value, principal,
                false, false);

            await programmierkartenManager.ProgrammierkarteBenutzerZuordnungAsync(
                entityToDb.ProgrammierkarteId.Value,
                entityToDb.Id, principal, false);
        }
    }

    protected override async Task ChangeEntityBeforeUpdateAsync(Benutzer entityToDb, Benutzer newEntityData,
        Benutzer oldEntityDb,
        bool specialFlag, IBlueControlPrincipal principal)
    {
        // With specialFlag true, the stored hash is kept. With false, entityToDb.Passwort is
        // treated as plain text and hashed, so callers passing false must supply an unhashed
        // password. ChangeBenutzerPasswortAsync calls UpdateAsync with false, and
        // AssignProgrammiergeraetAndZugriffKonfigAsync calls it with true.
        if (specialFlag)
        {
            //benutzer wird ohne Passwort bearbeitet
            if (string.IsNullOrEmpty(oldEntityDb.Passwort))
            {
                oldEntityDb.Passwort = entityToDb.Passwort;
                oldEntityDb.Salt = entityToDb.Salt;
            }
        }
        else
        {
            CreatePwdSaltAndDbKeyDerivation(entityToDb, entityToDb.Passwort);
        }

        if (entityToDb.ProgrammierkarteId.HasValue && !oldEntityDb.ProgrammierkarteId.HasValue)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            await programmierkartenManager.ProgrammierkarteBenutzerZuordnungAsync(
                entityToDb.ProgrammierkarteId.Value, entityToDb.Id, principal, false);
        }
        else if (entityToDb.ProgrammierkarteId == null && oldEntityDb.ProgrammierkarteId != null)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            // Unlike the DTO overload, this overload passes true as the last depot argument.
            await programmierkartenManager.ProgrammierkarteToDepotAsync(oldEntityDb.ProgrammierkarteId.Value, principal,
                false, true);
        }
        else if (entityToDb.ProgrammierkarteId != oldEntityDb.ProgrammierkarteId)
        {
            var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);

            await programmierkartenManager.ProgrammierkarteToDepotAsync(oldEntityDb.ProgrammierkarteId.Value, principal,
                false, true);

            await programmierkartenManager.ProgrammierkarteBenutzerZuordnungAsync(
                entityToDb.ProgrammierkarteId.Value,
                entityToDb.Id, principal, false);
        }
    }

    public override async Task<string?> GetBezeichnungForIdAsync(long id)
    {
        // Returns null when no user has this id.
        var dbEntity = await GetByIdAsync(id);
        return dbEntity?.BenutzerName;
    }

    public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal,
        bool withTransaction = true)
    {
        // This method only looks up and never creates a user. It returns the id of the first user
        // whose name matches exactly within the mandant-filtered query, or null if there is none.
        return await EntityQueryBase.Where(e => e.BenutzerName == bezeichnung).Select(e => (long?)e.Id)
            .FirstOrDefaultAsync();
    }

    public bool IsAdmin(long benutzergruppeId)
    {
        var benutzergruppenBerechtigungenManager = ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        return benutzergruppenBerechtigungenManager.HasAdminBerechtigungen(benutzergruppeId);
    }

    public async Task<bool> IsAdminAsync(long benutzergruppeId)
    {
        var benutzergruppenBerechtigungenManager = ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        return await benutzergruppenBerechtigungenManager.HasAdminBerechtigungenAsync(benutzergruppeId);
    }

    public bool WithCardAuthentication(long benutzergruppenId)
    {
        // Find checks entities already tracked by the context before querying. A missing group
        // yields false.
        return DbContext.Benutzergruppen.Find(benutzergruppenId)?.AnmeldungMitKarte ?? false;
    }

    public async Task<bool> WithCardAuthenticationAsync(long benutzergruppenId)
    {
        return (await DbContext.Benutzergruppen.FindAsync(benutzergruppenId))?.AnmeldungMitKarte ?? false;
    }

    public BenutzerDTO? GetBenutzerByName(string? name)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        // Matches the exact name. A null or empty name returns null without querying.
        var benutzerDto = EntityDtoQueryBase.FirstOrDefault(b => b.BenutzerName == name);
        return benutzerDto != null ? HydrateDto(benutzerDto) : benutzerDto;
    }

    public BenutzerDTO? GetBenutzerByProgrammierkartenId(long id)
    {
        var benutzerDto = EntityDtoQueryBase.FirstOrDefault(b => b.ProgrammierkarteId == id);
        // The first user holding the card is returned, hydrated with the group-derived flags; null
        // if no user holds it.
        return benutzerDto != null ? HydrateDto(benutzerDto) : benutzerDto;
    }

    public async Task<BenutzerDTO?> GetBenutzerByProgrammierkartenIdAsync(long id)
    {
        var benutzerDto = await EntityDtoQueryBase.FirstOrDefaultAsync(b => b.ProgrammierkarteId == id);
        return benutzerDto != null ? await HydrateDtoAsync(benutzerDto) : benutzerDto;
    }

    public async Task<Benutzer?> GetBenutzerByUsernameAsync(string? benutzerName)
    {
        // This method ignores case and queries EntityDbSet directly, so the mandant Where clause
        // from EntityQueryBase is not added. A null name is compared as an empty string.
        return await EntityDbSet.FirstOrDefaultAsync(a => a.BenutzerName.ToLower() == (benutzerName ?? "").ToLower());
    }

    public async Task<List<Benutzer>?> GetBenutzerByEmailAdresseAsync(string emailAdresse)
    {
        // This method ignores case, treats a null address as empty, and skips blocked users.
        // Several users can share one address, hence the list.
        return await EntityDbSet.Where(a => (a.EmailAdresse ?? "").ToLower() == emailAdresse.ToLower() && a.Gesperrt != true)
            .ToListAsync();
    }

    public IQueryable<BenutzerDTO> GetBenutzerByProgrammierGeraetId(long id)
    {
        // Returns the unexecuted query, so callers can compose or page it further.
        return EntityDtoQueryBase.Where(b => b.ProgrammiergeraetId == id);
    }

    public Benutzer GetSystemBenutzer()
    {
        // The system user is the row with id 1. If it is missing, this logs at critical level and
        // throws UserNotExist.
        var systembenutzer = EntityDbSet.Find(1L);

        if (systembenutzer == null)
        {
            Logger.LogCritical("Systemuser not found. Data is corrupt");
            throw new UserNotExist("System is corrupt. Systemuser not found!");
        }

        return systembenutzer;
    }

    public PasswordVerificationResult ValidatePassword(Benutzer benutzer, string passwort)
    {
        // A temporary password, when present, is checked instead of the regular one. Either hash
        // of length 44 is validated with Hash and the stored salt, and a match returns
        // SuccessRehashNeeded; any other hash goes to IPasswordHasher.
        if (!string.IsNullOrEmpty(benutzer.TempPasswort))
        {
            //check legacy PW Hash
            if (benutzer.TempPasswort.Length == 44)
            {
                return Hash.Validate(passwort, benutzer.TempPasswortSalt, benutzer.TempPasswort)
                    ? PasswordVerificationResult.SuccessRehashNeeded
                    : PasswordVerificationResult.Failed;
            }

            var passwordHasher = ApiEnvironment.ResolveService<IPasswordHasher<Benutzer>>();
            return passwordHasher.VerifyHashedPassword(benutzer, benutzer.TempPasswort!, passwort);
        }

        //check legacy PW Hash
        if (benutzer.Passwort?.Length == 44)
        {
            return Hash.Validate(passwort, benutzer.Salt, benutzer.Passwort)
                ? PasswordVerificationResult.SuccessRehashNeeded
                : PasswordVerificationResult.Failed;
        }

        var passwordHasher2 = ApiEnvironment.ResolveService<IPasswordHasher<Benutzer>>();
        return passwordHasher2.VerifyHashedPassword(benutzer, benutzer.Passwort, passwort);
    }

    public PagedResult<BenutzerDTO> GetItems(int page, int pageSize, List<long> benutzergruppen,
        List<long> programmiergeraete, string sortBy, SortType sort, string filter, int? gesperrt)
    {
        // Filters are ANDed in order: text, groups, devices, blocked state, and finally exclusion
        // of system users. Paging and sorting are then done by PagedResult with AutoMapper.
        var query = EntityQueryBase;

        if (!string.IsNullOrEmpty(filter))
            query = query.ContainsByField(SearchFieldTyp, filter);

        if (benutzergruppen.Count > 0)
            query = query.Where(p => benutzergruppen.Contains(p.BenutzergruppeId));

        if (programmiergeraete.Count > 0)
            query = query.Where(p => programmiergeraete.Contains(p.ProgrammiergeraetId ?? 0));

        // A gesperrt value of 0 keeps users not blocked (false or null), 1 keeps blocked users,
        // and null or any other value applies no filter.
        query = gesperrt switch
        {
            0 => query.Where(p => p.Gesperrt != true),
            1 => query.Where(p => p.Gesperrt == true),
            _ => query
        };

        query = query.Where(p => p.Systembenutzer != true);

        return PagedResult<BenutzerDTO>.GetPagedResult(Mapper, query, page, pageSize, sortBy, sort);
    }

    public async Task ChangeBenutzerPasswortAsync(long benutzerId, string passwort,
        IBlueControlPrincipal principal)
    {
        // Checks run in order: the user must exist, the password must be non-null, then settings
        // and regex rules must load, otherwise ObjectIsNull is thrown.
        var entityDb = await GetByIdAsync(benutzerId) ?? throw new UserNotExist();

        if (passwort == null!)
            throw new PasswordViolatesGuidelines();

        var systemeinstellungenManager = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();
        var systemeinstellungen = await systemeinstellungenManager.GetSystemeinstellungenDtoAsync();
        var regexpasswortrichtlinien = systemeinstellungenManager.GetRegexPasswortrichtlinien();

        if (systemeinstellungen == null || regexpasswortrichtlinien == null)
            throw new ObjectIsNull();

        // For example, with MinPasswordLength 8, "abc12" throws before any regex rule is tried.
        if (passwort.Length < systemeinstellungen.MinPasswordLength)
            throw new PasswordViolatesGuidelines();

        if (systemeinstellungen.PasswortUpperLowerCase == true)
        {
            var lowerCase = regexpasswortrichtlinien.LowerCase ?? throw new ObjectIsNull(nameof(regexpasswortrichtlinien.LowerCase));
            var upperCase = regexpasswortrichtlinien.UpperCase ?? throw new ObjectIsNull(nameof(regexpasswortrichtlinien.UpperCase));
            // Each rule only needs Regex.IsMatch to find one match anywhere. Mixed case therefore
            // needs both the lower-case and the upper-case pattern to hit.
            if (!Regex.IsMatch(passwort, lowerCase) || !Regex.IsMatch(passwort, upperCase))
                throw new PasswordViolatesGuidelines();
        }

        if (systemeinstellungen.PasswortNumeral == true)
            if (!Regex.IsMatch(passwort, regexpasswortrichtlinien.NumeralCase ?? throw new ObjectIsNull(nameof(regexpasswortrichtlinien.NumeralCase))))
                throw new PasswordViolatesGuidelines();

        if (systemeinstellungen.PasswortSpecialCharacter == true)
            if (!Regex.IsMatch(passwort, regexpasswortrichtlinien.SpecialCharacterCase ?? throw new ObjectIsNull(nameof(regexpasswortrichtlinien.SpecialCharacterCase))))
                throw new PasswordViolatesGuidelines();

        // The plain password is stored here; the UpdateAsync call with specialFlag false is what
        // leads to its hashing in the Benutzer update overload. Clearing the temporary password
        // and TokenSalt and resetting failed logins happen in the same update.
        entityDb.Passwort = passwort;
        entityDb.TempPasswort = null;
        entityDb.TempPasswortSalt = null;
        entityDb.AblaufTempPasswort = null;
        entityDb.TokenSalt = null;
        ResetFailedLoginData(entityDb);
        await UpdateAsync(benutzerId, entityDb, false, principal);
    }

    public async Task StoreAnmeldungSuccessAsync(Benutzer benutzer, DateTime anmeldeDatum)
    {
        // These login and logout methods save straight through EntityDbSet.Update and
        // SaveChangesAsync instead of UpdateAsync, so the password and card handling in the update
        // hooks above is not applied.
        benutzer.Anmeldestatus = true;
        benutzer.LetzteAnmeldung = anmeldeDatum;

        EntityDbSet.Update(benutzer);

        await DbContext.SaveChangesAsync();
    }

    public async Task StoreLogoutSuccessAsync(Benutzer benutzer, bool logoutAll)
    {
        benutzer.Anmeldestatus = false;

        // Only a logout of all sessions clears TokenSalt; a single logout just resets
        // Anmeldestatus.
        if (logoutAll)
            benutzer.TokenSalt = null;

        EntityDbSet.Update(benutzer);

        await DbContext.SaveChangesAsync();
    }

    public async Task LogoutAllUserSessionsAsync(Benutzer benutzer)
    {
        benutzer.TokenSalt = null;

        EntityDbSet.Update(benutzer);

        await DbContext.SaveChangesAsync();
    }

    public async Task<ushort> RecordFailedLoginAsync(long benutzerId, DateTimeOffset timestamp)
    {
        var entityDb = await GetByIdAsync(benutzerId) ?? throw new UserNotExist();
        // The time is stored as UTC.
        entityDb.LetzteFehlgeschlageneAnmeldung = timestamp.UtcDateTime;
        entityDb.FehlgeschlageneAnmeldungen =
            ushort.CreateSaturating(entityDb.FehlgeschlageneAnmeldungen + 1); // saturate at ushort.MaxValue
        
        EntityDbSet.Update(entityDb);
        await DbContext.SaveChangesAsync();
        return entityDb.FehlgeschlageneAnmeldungen;
    }

    public void ResetFailedLoginData(Benutzer benutzer)
    {
        // Changes only the in-memory entity and returns early when there is nothing to reset.
        // Callers persist it: ResetFailedLoginDataAsync and NeutralisierenAsync save directly, and
        // ChangeBenutzerPasswortAsync saves through UpdateAsync.
        if (benutzer.LetzteFehlgeschlageneAnmeldung == null && benutzer.FehlgeschlageneAnmeldungen == 0)
            return;

        benutzer.LetzteFehlgeschlageneAnmeldung = null;
        benutzer.FehlgeschlageneAnmeldungen = 0;
    }

    public async Task ResetFailedLoginDataAsync(long benutzerId)
    {
        var entityDb = await GetByIdAsync(benutzerId) ?? throw new UserNotExist();
        ResetFailedLoginData(entityDb);
        EntityDbSet.Update(entityDb);
        await DbContext.SaveChangesAsync();
    }

    public async Task NeutralisierenAsync(long benutzerId)
    {
        var entityDb = await GetByIdAsync(benutzerId) ?? throw new UserNotExist();
        // Personal fields get the placeholders their anonymisation attributes name (prefix plus
        // id), the rest marked for anonymising is cleared. The password pair is kept: the fixed
        // constants are for the service export's copy, not for a live user. Clearing TokenSalt
        // ends all sessions of the user.
        entityDb.BenutzerName = $"Benutzer {entityDb.Id}";
        // For id 42 the user becomes "Benutzer 42", with short name "B42" and first name "Vorname
        // 42".
        entityDb.NameKurz = $"B{entityDb.Id}";
        entityDb.Vorname = $"Vorname {entityDb.Id}";
        entityDb.Nachname = $"Nachname {entityDb.Id}";
        entityDb.Beschreibung = $"Beschreibung {entityDb.Id}";
        entityDb.EmailAdresse = null;
        entityDb.LdapBenutzer = null;
        entityDb.TempPasswort = null;
        entityDb.TempPasswortSalt = null;
        entityDb.AblaufTempPasswort = null;
        entityDb.Anmeldestatus = false;
        entityDb.LetzteAnmeldung = null;
        entityDb.TokenSalt = null;
        ResetFailedLoginData(entityDb);

        EntityDbSet.Update(entityDb);
        await DbContext.SaveChangesAsync();
    }

    public async Task AssignProgrammiergeraetAndZugriffKonfigAsync(Benutzer benutzer, long bxpId,
        ProgrammiergeraetKonfigZugriff aktiveZugriffsArt, bool withTransaction = true)
    {
        // Device and access mode are set on the passed entity, then saved through UpdateAsync with
        // specialFlag true and the current principal. In the overloads above, true keeps the
        // stored hash and runs the assignment check.
        benutzer.ProgrammiergeraetId = bxpId;
        benutzer.ProgrammiergeraetKonfig = aktiveZugriffsArt;
        await UpdateAsync(benutzer.Id, benutzer, true, ApiEnvironment.GetUserPrincipal(), withTransaction);
    }

    /// <summary>
    /// Gets the mandant filter for the current context.
    /// </summary>
    /// <returns>The filter expression and compiled function, or null if no mandant is set.</returns>
    public (Expression<Func<Benutzer, bool>> filter, Lazy<Func<Benutzer, bool>> filterFunc)? GetMandantFilter()
    {
        var mandant = ApiEnvironment.GetMandant();
        // A null result tells EntityQueryBase and the id lookups to skip filtering.
        return mandant == null ? null : BuildMandantFilterWithCache(mandant);
    }

    /// <summary>
    /// Gets the mandant filter for a specific mandant.
    /// </summary>
    /// <param name="mandant">The mandant to build the filter for.</param>
    /// <returns>The filter expression and compiled function.</returns>
    public (Expression<Func<Benutzer, bool>> filter, Lazy<Func<Benutzer, bool>> filterFunc) GetMandantFilter(Mandant mandant)
    {
        // Mandants are matched by Id here. A different instance of the current mandant still goes
        // through the cache, but with the current instance, so the cache's reference check can
        // hit.
        var currentMandant = ApiEnvironment.GetMandant();

        // If the mandant matches the current one, reuse the cached filter
        if (currentMandant != null && currentMandant.Id == mandant.Id)
            return BuildMandantFilterWithCache(currentMandant);

        // Filters for any other mandant are built fresh on each call and are not cached, so the
        // cached entry for the current mandant stays.
        return BuildMandantFilter(mandant);
    }

    /// <summary>
    /// Builds the mandant filter with caching to avoid repeated compilations.
    /// </summary>
    private (Expression<Func<Benutzer, bool>> Expression, Lazy<Func<Benutzer, bool>> Compiled) BuildMandantFilterWithCache(Mandant mandant)
    {
        // Check if we have a cached filter for this exact mandant instance
        if (_mandantFilterCache?.Mandant.TryGetTarget(out var cachedMandant) == true
            && cachedMandant == mandant)
        {
            // A cache hit requires the weakly referenced Mandant to still be alive and to be the
            // same object as the argument.
            return _mandantFilterCache.Value.Filter;
        }

        // On a miss, the new filter replaces whatever was cached before.
        var filter = BuildMandantFilter(mandant);

        // Cache the built filter and compiled version
        _mandantFilterCache = (new WeakReference<Mandant>(mandant), filter);

        return filter;
    }

    /// <summary>
    /// Builds the actual mandant filter expression.
    /// </summary>
    private static (Expression<Func<Benutzer, bool>> Expression, Lazy<Func<Benutzer, bool>> Compiled) BuildMandantFilter(Mandant mandant)
    {
        // Users without a group never pass; others pass only when their group's MandantId equals
        // the mandant's Id.
        Expression<Func<Benutzer, bool>> filter = b => b.Benutzergruppe != null
            && b.Benutzergruppe.MandantId == mandant.Id;

        // EntityQueryBase uses the expression only. The delegate is compiled the first time the
        // Lazy value is read.
        return (filter, new Lazy<Func<Benutzer, bool>>(filter.Compile));
    }

    private void CreatePwdSaltAndDbKeyDerivation(Benutzer benutzer, string password)
    {
        var passwordHasher = ApiEnvironment.ResolveService<IPasswordHasher<Benutzer>>();
        // Salt is cleared for the new hash; ValidatePassword reads Salt only for 44-character
        // legacy hashes.
        benutzer.Salt = null;
        benutzer.Passwort = passwordHasher.HashPassword(benutzer, password);
    }

    private async Task CheckProgrammiergeraetAndProgrammierkarteAssignmentAsync(Benutzer benutzer)
    {
        var systemService = ApiEnvironment.ResolveService<ISystemeinstellungenManager>();
        var systemeinstellungen = await systemService.GetSystemeinstellungenDtoAsync();

        // The assignment rules apply only once setup is SetupAbgeschlossen or Initialized; in any
        // other setup state the user passes unchecked.
        if (systemeinstellungen.SetupStatus is not (SetupStatus.SetupAbgeschlossen or SetupStatus.Initialized))
            return;

        // The group is loaded on demand because its ProgrammiergeraeteNutzung and
        // AnmeldungMitKarte settings decide the rules below.
        await DbContext.EnsureReferenceLoadedAsync(benutzer, b => b.Benutzergruppe);

        var benutzergruppe = benutzer.Benutzergruppe;
        if (benutzergruppe == null || !benutzergruppe.ProgrammiergeraeteNutzung)
            return;

        // A user in a group that uses programming devices needs a device and an access
        // configuration other than NoConfig.
        if (benutzer.ProgrammiergeraetId == null || benutzer.ProgrammiergeraetKonfig == ProgrammiergeraetKonfigZugriff.NoConfig)
            throw new NoProgrammiergeraetAssigned();

        // The card rule is reached only in groups that use programming devices: if such a group
        // also logs in by card, each user needs a card.
        if (benutzer.Benutzergruppe.AnmeldungMitKarte && benutzer.ProgrammierkarteId == null)
            throw new NoProgrammierkarteAssigned();
    }
}
