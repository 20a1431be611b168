/*
 * Imports people and group memberships from an LDAP directory into the access-control data. It
 * also offers a connection check, schema and group lookups, and a switch of the attribute that
 * identifies users. Every public operation opens its own connection through GetLdapConnectionAsync
 * and disposes it when done. An import searches all group entries under the base DN and walks
 * their members depth-first. Users become or update Person rows, nested groups are recursed into,
 * and every DN seen is recorded in a shared dictionary inside an ImportContext. After the walk,
 * persons no longer found can be locked, and the collected memberships are compared with the
 * stored group assignments of their media and applied in one batch.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Logging;
using Novell.Directory.Ldap;
using Novell.Directory.Ldap.Utilclass;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;

namespace blueControlAPI.Worker
{
  /// <summary>
  /// Keeps only injected services in fields. Everything an import accumulates lives in the
  /// ImportContext that is passed down the recursive walk.
  /// </summary>
  public class LdapWorker : ILdapWorker
  {
    private IIdentmediumSperrungWorker _identmediumSperrungWorker;
    private readonly IApiEnvironment _apiEnvironment;
    private readonly IPersonManager _personManager;
    private readonly ISchliessmedienManager _schliessmedienManager;
    private readonly IBerechtigungenZuordnenWorker _berechtigungenZuordnenWorker;
    private readonly ISystemprotokollWriter _systemprotokollWriter;
    private readonly MainMessageBroker _messageBroker;
    private readonly TimeProvider _timeProvider;

    public LdapWorker(
      IApiEnvironment apiEnvironment,
      IPersonManager personManager,
      ISchliessmedienManager schliessmedienManager,
      IIdentmediumSperrungWorker identmediumSperrungWorker,
      IBerechtigungenZuordnenWorker berechtigungenZuordnenWorker,
      ISystemprotokollWriter systemprotokollWriter,
      MainMessageBroker messageBroker,
      TimeProvider timeProvider)
    {
      _identmediumSperrungWorker = identmediumSperrungWorker;
      _apiEnvironment = apiEnvironment;
      _personManager = personManager;
      _schliessmedienManager = schliessmedienManager;
      _berechtigungenZuordnenWorker = berechtigungenZuordnenWorker;
      _systemprotokollWriter = systemprotokollWriter;
      _messageBroker = messageBroker;
      _timeProvider = timeProvider;
    }

    /// <summary>
    /// Opens a connection and authenticates it according to the stored settings. The caller owns
    /// the returned connection and must dispose it. The SSL flag is set before ConnectAsync, while
    /// StartTLS runs after it and upgrades the open connection. A bind happens only when a user DN
    /// or a password is given; with both empty the connection stays anonymous.
    /// </summary>
    private async Task<LdapConnection> GetLdapConnectionAsync(ILdapVerbindung ldapConnectionDto)
    {
      LdapConnection? connection = null;
      try
      {
        connection = new LdapConnection();
        try
        {
          connection.SecureSocketLayer = ldapConnectionDto.Verschluesselung.HasFlag(LdapVerschluesselung.SecureSocketLayer);
          await connection.ConnectAsync(ldapConnectionDto.Host, ldapConnectionDto.Port);
          if (ldapConnectionDto.Verschluesselung.HasFlag(LdapVerschluesselung.TransportLayerSecurity))
            await connection.StartTlsAsync();
          if (!string.IsNullOrEmpty(ldapConnectionDto.UserDn) || !string.IsNullOrEmpty(ldapConnectionDto.Password))
            await connection.BindAsync(LdapConnection.LdapV3, ldapConnectionDto.UserDn, ldapConnectionDto.Password);
          return connection;
        }
        catch (Exception ex)
        {
          // Any failure during connect, TLS or bind is rethrown as ErrorKommunikation, carrying
          // the localized connection-failed text followed by the original message.
          throw new ErrorKommunikation(ex, _apiEnvironment.Loc.ValueForKey(L10n.VerbindungFehlgeschlagen) + " - " + ex.Message);
        }
      }
      catch
      {
        // The outer catch sees the wrapped exception, disposes the partly opened connection and
        // lets the ErrorKommunikation propagate unchanged.
        connection?.Dispose();
        throw;
      }
    }

    /// <summary>
    /// Verifies the settings by connecting and then reading the base DN with no attributes
    /// requested. Connection problems surface as ErrorKommunikation, because that call sits outside
    /// the try. Only a failed read of the base DN becomes ObjectIsInvalid, with {{dn}} in the
    /// localized text replaced by the base DN.
    /// </summary>
    public async Task<string> CheckConnectionAsync(ILdapVerbindung ldapVerbindung)
    {
      using LdapConnection connection = await GetLdapConnectionAsync(ldapVerbindung);
      try
      {
        LdapEntry? baseEntry = await connection.ReadAsync(ldapVerbindung.BaseDn, Array.Empty<string>());
        return _apiEnvironment.Loc.ValueForKey(L10n.VerbindungErfolgreich);
      }
      catch (Exception ex)
      {
        throw new ObjectIsInvalid(ex, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.DomainNichtGefunden).Replace("{{dn}}", ldapVerbindung.BaseDn));
      }
    }

    /// <summary>
    /// Gathers the attributes allowed for the configured user and group object classes, plus the
    /// current groups. The schema is fetched once and shared by the attribute lookups and the group
    /// search on the same connection.
    /// </summary>
    public async Task<LdapDetailsDTO> GetDetailsAsync(LdapVerbindung ldapVerbindung, string? groupIdentifierAttribute = null)
    {
      using LdapConnection connection = await GetLdapConnectionAsync(ldapVerbindung);

      // Asks the server for the schema DN first, and only when that yields null falls back to the
      // schema DN reported for the base DN.
      string schemaDn = await connection.GetSchemaDnAsync() ?? await connection.GetSchemaDnAsync(ldapVerbindung.BaseDn);

      LdapSchema schema = await connection.FetchSchemaAsync(schemaDn);

      // Syntax definitions are keyed by id so each attribute's syntax string can be resolved;
      // ToDictionary throws if the schema lists the same id twice.
      Dictionary<string, LdapSyntaxSchema> syntaxSchemas = schema.SyntaxSchemas.ToDictionary(s => s.Id);

      // An attribute schema can carry several names, so one DTO is created per name, all sharing
      // the same syntax and flags. The dictionary ignores case, so names from the object-class
      // definitions match whatever casing the schema used. Two names that differ only in case
      // would throw here.
      Dictionary<string, LdapAttributeDTO> allAttributesAsDtos = schema.AttributeSchemas
        .SelectMany((LdapAttributeSchema attr) => attr.GetNames().Select((string n) => new LdapAttributeDTO(n, attr.SyntaxString, LdapHelper.GetSyntaxSchema(syntaxSchemas, attr.SyntaxString), attr.UserModifiable, attr.SingleValued)))
        .ToDictionary((LdapAttributeDTO attr) => attr.Name, (LdapAttributeDTO attr) => attr, StringComparer.OrdinalIgnoreCase);

      (_, IEnumerable<string>? mustHave, IEnumerable<string>? mayHave) = LdapHelper.GetAllAttributesForObjectClass(schema, ldapVerbindung.UserObjectClass);
      List<LdapAttributeDTO> userAttributeDtos = LdapHelper.AttributeNamesToDtos(allAttributesAsDtos, mustHave, mayHave).ToList();

      (_, IEnumerable<string>? mustHave2, IEnumerable<string>? mayHave2) = LdapHelper.GetAllAttributesForObjectClass(schema, ldapVerbindung.GroupObjectClass);
      List<LdapAttributeDTO> groupAttributeDtos = LdapHelper.AttributeNamesToDtos(allAttributesAsDtos, mustHave2, mayHave2).ToList();

      List<LdapGroupDTO> groupDtos = await GetGroupsAsync(connection, schema, ldapVerbindung, groupIdentifierAttribute);

      return new LdapDetailsDTO(userAttributeDtos, groupAttributeDtos, groupDtos);
    }

    /// <summary>
    /// Opens its own connection and loads the schema the same way as GetDetailsAsync before handing
    /// over to the private search.
    /// </summary>
    public async Task<List<LdapGroupDTO>> GetGroupsAsync(LdapVerbindung ldapVerbindung, string? groupIdentifierAttribute = null)
    {
      using LdapConnection connection = await GetLdapConnectionAsync(ldapVerbindung);

      string schemaDn = await connection.GetSchemaDnAsync() ?? await connection.GetSchemaDnAsync(ldapVerbindung.BaseDn);

      LdapSchema schema = await connection.FetchSchemaAsync(schemaDn);

      return await GetGroupsAsync(connection, schema, ldapVerbindung, groupIdentifierAttribute);
    }

    /// <summary>
    /// Lists entries of the group object class that actually carry the identifier attribute. An
    /// explicit argument wins, and the configured attribute is used only when null is passed. Both
    /// values are escaped before going into the filter, so special characters in the configuration
    /// cannot change the filter's structure. Example: class group and attribute cn give
    /// (&amp;(objectClass=group)(cn=*)).
    /// </summary>
    private static async Task<List<LdapGroupDTO>> GetGroupsAsync(LdapConnection connection, LdapSchema schema, LdapVerbindung ldapVerbindung, string? groupIdentifierAttribute)
    {
      groupIdentifierAttribute ??= ldapVerbindung.GroupIdentifierAttribute;

      string groupFilter = $"(&(objectClass={LdapHelper.EscapeForSearchFilter(ldapVerbindung.GroupObjectClass)})({LdapHelper.EscapeForSearchFilter(groupIdentifierAttribute)}=*))";

      // Searches the whole subtree below the base DN and requests only cn and the identifier. A
      // MaxResults of 0 means the library puts no limit on the number of results.
      ILdapSearchResults searchResults = await connection.SearchAsync(ldapVerbindung.BaseDn, LdapConnection.ScopeSub, groupFilter, ["cn", groupIdentifierAttribute], false, new LdapSearchConstraints { MaxResults = 0 });
      List<LdapEntry> groupEntries = await searchResults.ToListAsync();

      // Each DTO carries the DN, the first cn value and the first identifier value, turned into
      // strings with the schema's help.
      return groupEntries
        .Select((LdapEntry g) => new LdapGroupDTO(
          g.Dn,
          LdapHelper.GetFirstStringifiedAttributeValueOrDefault(g, schema, "cn"),
          LdapHelper.GetFirstStringifiedAttributeValueOrDefault(g, schema, groupIdentifierAttribute)))
        .ToList();
    }

    /// <summary>
    /// Runs a full import. All groups must be walked before removed users can be determined, and
    /// group assignments can only be computed once every membership is recorded in the entries
    /// dictionary. A start entry is written to the system protocol, followed by either a success
    /// entry or a failure entry with the exception message. Failures are rethrown after that entry
    /// is written.
    /// </summary>
    public async Task PerformImportAsync(LdapVerbindung ldapVerbindung, CancellationToken cancellationToken = default)
    {
      // With both user and group import switched off, a single finished progress step with the
      // inactive text is sent, and neither the protocol nor the directory is touched.
      if (ldapVerbindung != null && !ldapVerbindung.GroupImportActive && !ldapVerbindung.UserImportActive)
      {
        await _messageBroker.SendProgress(new ProgressStep(1, 1, _apiEnvironment.Loc.ValueForKey(L10n.inaktiv)));
        return;
      }

      await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Ldap, SystemEreignis.LdapImportGestartet, null, _apiEnvironment.GetUserPrincipal());

      try
      {
        // Load relational data directly so DTO conversion does not execute queries repeatedly.
        if (ldapVerbindung.UserImportActive)
          await _apiEnvironment.DbContext.EnsureCollectionLoadedAsync(ldapVerbindung, lv => lv.UserAttributeMappings, cancellationToken: cancellationToken);
        if (ldapVerbindung.GroupImportActive)
          await _apiEnvironment.DbContext.EnsureCollectionLoadedAsync(ldapVerbindung, lv => lv.GroupMappings, cancellationToken: cancellationToken);

        using LdapConnection connection = await GetLdapConnectionAsync(ldapVerbindung);

        // Attributes for the initial group search: name, classes, membership and the group
        // identifier. The set ignores case, so a configured attribute equal to cn or objectClass
        // is not requested twice.
        HashSet<string> attributesToRequest = new(StringComparer.OrdinalIgnoreCase) { "cn", "objectClass", ldapVerbindung.MemberAttribute, ldapVerbindung.GroupIdentifierAttribute };
        // Attributes for members that must be read one by one. With user import active, this adds
        // the user identifier, the two account-state attributes used for the activity check and
        // every source attribute of the attribute mappings. Otherwise only the user identifier is
        // needed, to match existing persons.
        var subAttributesToRequest = ldapVerbindung.UserImportActive
          ? attributesToRequest.Concat([ldapVerbindung.UserIdentifierAttribute, "accountExpires", "userAccountControl"]).Concat(ldapVerbindung.UserAttributeMappings.SelectMany(uam => uam.SourceAttributes)).ToHashSet(StringComparer.OrdinalIgnoreCase).ToArray()
          : attributesToRequest.Concat([ldapVerbindung.UserIdentifierAttribute]).ToHashSet(StringComparer.OrdinalIgnoreCase).ToArray();
        // One constraint object is shared by every search and read in this import.
        LdapSearchConstraints ldapSearchConstraints = new LdapSearchConstraints { MaxResults = 0 };

        // While ldap access is usually pretty fast, we want to get async services as much as posible.
        string schemaDn = await connection.GetSchemaDnAsync(cancellationToken) ?? await connection.GetSchemaDnAsync(ldapVerbindung.BaseDn, cancellationToken);
        LdapSchema schema = await connection.FetchSchemaAsync(schemaDn, cancellationToken);

        // The top-level search targets group entries only, so users are reached only as members of
        // those groups.
        string groupFilter = $"(objectClass={LdapHelper.EscapeForSearchFilter(ldapVerbindung.GroupObjectClass)})";
        // Filter used when a member has to be read on its own. It is built from the group class,
        // joined with '|' to the user class, which ChainLdapFilterIfSet narrows with the
        // configured user filter using '&'.
        string subEntryFilter = ldapVerbindung.UserImportActive || ldapVerbindung.GroupImportActive
          ? LdapHelper.ChainLdapFilterIfSet(groupFilter, '|', LdapHelper.ChainLdapFilterIfSet($"(objectClass={LdapHelper.EscapeForSearchFilter(ldapVerbindung.UserObjectClass)})", '&', ldapVerbindung.UserFilter))
          : groupFilter;

        // Value shapes in entries: (person, NoMembers) marks an imported user, (null, member set)
        // marks a walked group, and ignoredEntry (null person, empty set) marks anything skipped.
        var noMembers = FrozenSet<string>.Empty;
        var ignoredEntry = ((Person?)null!, (IReadOnlySet<string>)noMembers);
        Dictionary<string, (Person, IReadOnlySet<string>)> entries = new(StringComparer.OrdinalIgnoreCase);

        // Identifiers of persons created by earlier runs of this worker, used to find users who
        // have disappeared from the directory.
        List<string> previousUserIdentifiersList = await _personManager.GetExternalIdentifiersForSourceAsync("LdapWorker");
        HashSet<string> previousUserIdentifiers = new(previousUserIdentifiersList, StringComparer.OrdinalIgnoreCase);
        HashSet<string> currentUserIdentifiers = new(StringComparer.OrdinalIgnoreCase);
        // Maps each group's identifier value to its DN, so group mappings, which name source
        // groups by identifier, can find the walked group later.
        Dictionary<string, string> currentGroupIdentifiersToDns = new(StringComparer.OrdinalIgnoreCase);

        ILdapSearchResults searchResults = await connection.SearchAsync(ldapVerbindung.BaseDn, LdapConnection.ScopeSub, groupFilter, [.. attributesToRequest], false, ldapSearchConstraints, cancellationToken);
        List<LdapEntry> ldapEntries = await searchResults.ToListAsync(cancellationToken);
        // BaseEntries is keyed by DN ignoring case and throws if the search returns the same DN
        // twice. Group members found here are reused instead of being read again.
        ImportContext importContext = new ImportContext(
          ldapVerbindung, connection, ldapSearchConstraints, schema,
          ldapEntries.ToDictionary(entry => entry.Dn, StringComparer.OrdinalIgnoreCase),
          entries, currentUserIdentifiers, currentGroupIdentifiersToDns,
          noMembers, ignoredEntry, subEntryFilter, subAttributesToRequest);

        // One progress step per group found, plus one for locking removed users and one for
        // assigning groups when those phases will run. Example: 10 groups with both phases give 12
        // steps. The groups use steps 0 to 9, locking uses 10, assignment uses 11, and the final
        // message reports 12 of 12.
        int totalSteps = ldapEntries.Count;
        if (ldapVerbindung.UserImportActive && ldapVerbindung.AutomaticallyLockRemovedUsers)
          totalSteps += 1;
        if (ldapVerbindung.GroupImportActive)
          totalSteps += 1;

        string leseGruppe = _apiEnvironment.Loc.ValueForKey(L10n.Ldap.LeseGruppe);
        int currentStep = 0;
        ProgressStep progressStep;

        // currentStep is also the list index, so after the loop it equals the group count and
        // keeps numbering the later phases.
        while (currentStep < ldapEntries.Count)
        {
          var entry = ldapEntries[currentStep];
          // A group already reached as a nested member of an earlier group is in entries and is
          // skipped here, so it is walked only once.
          if (!entries.ContainsKey(entry.Dn))
          {
            progressStep = new ProgressStep(totalSteps, currentStep, leseGruppe.Replace("{{gruppe}}", GetNameForProgress(entry, entry.Dn)));
            await _messageBroker.SendProgress(progressStep);

            // Progress of this group's members is reported as sub-steps inside this group's step.
            await ProcessGroupAsync(importContext, entry, TrackAsSubProgress(_messageBroker.SendProgress, progressStep), cancellationToken);
          }
          currentStep++;
        }

        if (ldapVerbindung.UserImportActive)
        {
          if (ldapVerbindung.AutomaticallyLockRemovedUsers)
          {
            progressStep = new ProgressStep(totalSteps, currentStep++, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.GeloeschtePersonenSperren));
            await _messageBroker.SendProgress(progressStep);
            // Leaves only identifiers seen in earlier runs but not in this one. Example: previous
            // {a, b, c} and current {b, c, d} leave {a}, so only a is locked. Only users reached
            // through a walked group count as current, so a user who is no longer in any group
            // under the base DN is treated as removed.
            previousUserIdentifiers.ExceptWith(currentUserIdentifiers);

            foreach (string previousUserId in previousUserIdentifiers)
            {
              Person? person = await _personManager.GetPersonByExternalIdentifierAsync(previousUserId);
              // Identifiers without a person are skipped. LockPersonAsync deletes the person
              // outright when it has no media.
              if (person != null)
                await LockPersonAsync(person);
            }
          }
        }
        else
        {
          // Without user import, the group assignment below works on every identifier from earlier
          // runs instead of the ones collected during this walk.
          currentUserIdentifiers = previousUserIdentifiers;
        }

        if (ldapVerbindung.GroupImportActive)
        {
          progressStep = new ProgressStep(totalSteps, currentStep++, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.PersonenGruppenZuordnen));
          await _messageBroker.SendProgress(progressStep);

          await HandleGroupImportAsync(importContext, currentUserIdentifiers);
        }

        // The final step always reports total of total.
        progressStep = new ProgressStep(totalSteps, totalSteps, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.ImportFertig));
        await _messageBroker.SendProgress(progressStep);
      }
      catch (Exception ex)
      {
        await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Ldap, SystemEreignis.LdapImportFehlgeschlagen, ex.Message, _apiEnvironment.GetUserPrincipal());
        throw;
      }

      await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Ldap, SystemEreignis.LdapImportErfolgreich, null, _apiEnvironment.GetUserPrincipal());
    }

    /// <summary>
    /// Shared state of one import run, passed through the recursive walk. Entries,
    /// CurrentUserIdentifiers and CurrentGroupIdentifiersToDns fill up as the walk goes, while
    /// BaseEntries shrinks as its entries are consumed. NoMembers and IgnoredEntry are the shared
    /// placeholder values stored in Entries.
    /// </summary>
    public record ImportContext(
      LdapVerbindung LdapVerbindung, LdapConnection Connection, LdapSearchConstraints LdapSearchConstraints,
      LdapSchema Schema, Dictionary<string, LdapEntry> BaseEntries, Dictionary<string, (Person, IReadOnlySet<string>)> Entries,
      HashSet<string> CurrentUserIdentifiers, Dictionary<string, string> CurrentGroupIdentifiersToDns,
      FrozenSet<string> NoMembers, (Person, IReadOnlySet<string>) IgnoredEntry,
      string SubEntryFilter, string[] SubAttributesToRequest);

    /// <summary>
    /// Records a group and walks its members. The group goes into Entries before its members are
    /// visited, so a cycle that leads back to it stops at the ContainsKey check instead of
    /// recursing forever.
    /// </summary>
    private async Task ProcessGroupAsync(ImportContext importContext, LdapEntry entry, Func<ProgressStep, Task> progressSink,
      CancellationToken cancellationToken = default)
    {
      // Add throws if two groups report the same identifier value, ignoring case, and that aborts
      // the import. Groups without the attribute are still walked but cannot be reached by any
      // mapping.
      string? identifier = LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, importContext.Schema, importContext.LdapVerbindung.GroupIdentifierAttribute);
      if (identifier != null)
        importContext.CurrentGroupIdentifiersToDns.Add(identifier, entry.Dn);

      IReadOnlyList<string>? memberValues = await LdapHelper.GetOptionallyPagedAttributeAsync(importContext.Connection, entry,
        importContext.LdapVerbindung.MemberAttribute, importContext.LdapSearchConstraints, LdapHelper.StringValuesSelector);
      // A group with no member values is stored as ignored, so later lookups treat it as handled
      // and assign nothing through it.
      if (memberValues == null || memberValues.Count <= 0)
      {
        // An entry i.e. an ou without members can be ignored.
        importContext.Entries.Add(entry.Dn, importContext.IgnoredEntry);
        return;
      }

      // Duplicate member values are removed case-sensitively here. The Entries check below ignores
      // case, so a DN repeated in other casing is still handled only once.
      HashSet<string> members = new(memberValues);
      importContext.Entries.Add(entry.Dn, (null!, members));
      int index = -1;
      foreach (string? memberValue in members)
      {
        index++;
        // Check if we need to process the current member at all:
        if (importContext.Entries.ContainsKey(memberValue))
          continue;
        // index counts skipped members too, so the sub-step shows the member's position among all
        // values, with the raw value count as the total.
        ProgressStep subProgressStep = new ProgressStep(memberValues.Count, index, string.Empty);
        await progressSink(subProgressStep);

        await ProcessMemberAsync(importContext, memberValue, progressSink, subProgressStep, cancellationToken);
      }
    }

    /// <summary>
    /// Resolves one member DN and dispatches it by object class. A user class wins over a group
    /// class when an entry has both. TryAdd leaves any record already stored for the DN in place.
    /// </summary>
    private async Task ProcessMemberAsync(ImportContext importContext, string memberValue, Func<ProgressStep, Task> progressSink, ProgressStep subProgressStep,
      CancellationToken cancellationToken)
    {
      // Entries from the initial group search are taken out of BaseEntries, so each is consumed at
      // most once. Anything else, including every user since the base search returns only groups,
      // is read on its own with the sub-entry filter and the wider attribute list.
      if (!importContext.BaseEntries.Remove(memberValue, out var entry))
      {
        // This entry is not from within base/child element of subsearch. To get its attributes we need a new LdapSearchResult.
        cancellationToken.ThrowIfCancellationRequested();
        entry = await LdapHelper.ReadAsync(importContext.Connection, memberValue, importContext.SubEntryFilter, importContext.SubAttributesToRequest, importContext.LdapSearchConstraints);
      }
      // The copy with the member's name is the step handed to TrackAsSubProgress for a nested
      // group, so nested progress carries that name.
      subProgressStep = subProgressStep with { Message = GetNameForProgress(entry, memberValue) };

      // An entry without objectClass values cannot be classified and is stored as ignored.
      if (!LdapHelper.TryGetAttributeStringValues(entry, "objectClass", out ByteArrayAsUtf8StringView? objectClasses))
      {
        importContext.Entries.TryAdd(memberValue, importContext.IgnoredEntry);
        return;
      }

      if (objectClasses.Contains(importContext.LdapVerbindung.UserObjectClass, StringComparer.OrdinalIgnoreCase))
      {
        Person? person = await HandleUserImportAsync(importContext.LdapVerbindung, importContext.Schema, entry, importContext.CurrentUserIdentifiers);
        // A user that yields no person, for example because its identifier is missing, is recorded
        // as ignored and contributes to no group.
        importContext.Entries.TryAdd(memberValue, person != null ? (person, importContext.NoMembers) : importContext.IgnoredEntry);
      }
      else if (objectClasses.Contains(importContext.LdapVerbindung.GroupObjectClass, StringComparer.OrdinalIgnoreCase))
      {
        // Nested groups are recursed into, and ProcessGroupAsync records them under their own DN.
        await ProcessGroupAsync(importContext, entry, TrackAsSubProgress(progressSink, subProgressStep), cancellationToken);
      }
      else
      {
        importContext.Entries.TryAdd(memberValue, importContext.IgnoredEntry);
      }
    }

    /// <summary>
    /// Switches which LDAP attribute identifies users. All groups are walked as in an import, each
    /// reachable user's person gets the value of the new attribute as external identifier, and only
    /// then is the new attribute stored on the connection settings. All database work runs in one
    /// transaction committed at the end. If anything throws, the transaction is disposed
    /// uncommitted, so persons and settings stay on the old attribute.
    /// </summary>
    public async Task PerformUserIdentifierChangeAsync(LdapVerbindung ldapVerbindung, string newUserIdentifierAttribute,
      CancellationToken cancellationToken = default)
    {
      var transaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync(cancellationToken);

      try
      {
        using LdapConnection connection = await GetLdapConnectionAsync(ldapVerbindung);

        HashSet<string> attributesToRequest = new(StringComparer.OrdinalIgnoreCase) { "cn", "objectClass", ldapVerbindung.MemberAttribute };
        // Members are read with both the current and the new identifier attribute: the old value
        // finds the person and the new value replaces it.
        string[] subAttributesToRequest = attributesToRequest.Concat([ldapVerbindung.UserIdentifierAttribute, newUserIdentifierAttribute]).ToHashSet(StringComparer.OrdinalIgnoreCase).ToArray();
        LdapSearchConstraints ldapSearchConstraints = new LdapSearchConstraints { MaxResults = 0 };

        // While ldap access is usually pretty fast, we want to get async services as much as posible.
        string schemaDn = await connection.GetSchemaDnAsync(cancellationToken) ?? await connection.GetSchemaDnAsync(ldapVerbindung.BaseDn, cancellationToken);
        LdapSchema schema = await connection.FetchSchemaAsync(schemaDn, cancellationToken);

        string groupFilter = $"(objectClass={LdapHelper.EscapeForSearchFilter(ldapVerbindung.GroupObjectClass)})";
        // Same member filter as the import, always including users, since every user must be
        // revisited.
        string subEntryFilter = LdapHelper.ChainLdapFilterIfSet(groupFilter, '|', LdapHelper.ChainLdapFilterIfSet($"(objectClass={LdapHelper.EscapeForSearchFilter(ldapVerbindung.UserObjectClass)})", '&', ldapVerbindung.UserFilter));

        // Takes the place of the import's entries dictionary. A DN is added when its group is
        // walked or its member is handled, which prevents repeated work and cycles.
        HashSet<string> processedEntries = new(StringComparer.OrdinalIgnoreCase);

        ILdapSearchResults searchResults = await connection.SearchAsync(ldapVerbindung.BaseDn, LdapConnection.ScopeSub, groupFilter, [.. attributesToRequest], false, ldapSearchConstraints, cancellationToken);
        List<LdapEntry> ldapEntries = await searchResults.ToListAsync(cancellationToken);
        ImportContextForUserIdentifierChange importContext = new(
          ldapVerbindung, connection, ldapSearchConstraints, schema,
          ldapEntries.ToDictionary(entry => entry.Dn, StringComparer.OrdinalIgnoreCase),
          processedEntries,
          subEntryFilter, subAttributesToRequest, newUserIdentifierAttribute);

        // Progress has one step per group only, with no extra phases.
        int totalSteps = ldapEntries.Count;
        string leseGruppe = _apiEnvironment.Loc.ValueForKey(L10n.Ldap.LeseGruppe);
        int currentStep = 0;
        ProgressStep progressStep;

        while (currentStep < ldapEntries.Count)
        {
          var entry = ldapEntries[currentStep];
          if (!processedEntries.Contains(entry.Dn))
          {
            progressStep = new ProgressStep(totalSteps, currentStep, leseGruppe.Replace("{{gruppe}}", GetNameForProgress(entry, entry.Dn)));
            await _messageBroker.SendProgress(progressStep);

            await ProcessGroupForUserIdentifierChangeAsync(importContext, entry, TrackAsSubProgress(_messageBroker.SendProgress, progressStep), cancellationToken);
          }
          currentStep++;
        }

        // Set only after every reachable user has been moved, and saved in the same transaction so
        // settings and persons change together.
        ldapVerbindung.UserIdentifierAttribute = newUserIdentifierAttribute;

        await _apiEnvironment.ResolveService<ILdapVerbindungenManager>().UpdateAsync(ldapVerbindung.Id, ldapVerbindung, true, _apiEnvironment.GetUserPrincipal(), false);
        await transaction.CommitAsync(cancellationToken);

        progressStep = new ProgressStep(totalSteps, totalSteps, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.ImportFertig));
        await _messageBroker.SendProgress(progressStep);
      }
      finally
      {
        if (transaction != null)
          await transaction.DisposeAsync();
      }
    }

    /// <summary>
    /// State for an identifier change, which only needs to know which DNs are done, not what they
    /// produced.
    /// </summary>
    public record ImportContextForUserIdentifierChange(
      LdapVerbindung LdapVerbindung, LdapConnection Connection, LdapSearchConstraints LdapSearchConstraints,
      LdapSchema Schema, Dictionary<string, LdapEntry> BaseEntries, HashSet<string> ProcessedEntries,
      string SubEntryFilter, string[] SubAttributesToRequest, string NewUserIdentifierAttribute);

    /// <summary>
    /// Marks the group processed before visiting its members, so cyclic group membership ends at
    /// the Contains check. Groups without members are simply left.
    /// </summary>
    private async Task ProcessGroupForUserIdentifierChangeAsync(ImportContextForUserIdentifierChange importContext, LdapEntry entry, Func<ProgressStep, Task> progressSink,
      CancellationToken cancellationToken = default)
    {
      importContext.ProcessedEntries.Add(entry.Dn);

      IReadOnlyList<string>? memberValues = await LdapHelper.GetOptionallyPagedAttributeAsync(importContext.Connection, entry,
        importContext.LdapVerbindung.MemberAttribute, importContext.LdapSearchConstraints, LdapHelper.StringValuesSelector);
      if (memberValues == null || memberValues.Count <= 0)
      {
        return;
      }

      HashSet<string> members = new(memberValues);
      int index = -1;
      foreach (string? memberValue in members)
      {
        index++;
        // Check if we need to process the current member at all:
        if (importContext.ProcessedEntries.Contains(memberValue))
          continue;
        ProgressStep subProgressStep = new ProgressStep(memberValues.Count, index, string.Empty);
        await progressSink(subProgressStep);

        await ProcessMemberForUserIdentifierChangeAsync(importContext, memberValue, progressSink, subProgressStep, cancellationToken);
      }
    }

    /// <summary>
    /// Same resolution and dispatch as ProcessMemberAsync. Users and unclassifiable entries are
    /// marked processed after handling, and nested groups mark themselves when walked.
    /// </summary>
    private async Task ProcessMemberForUserIdentifierChangeAsync(ImportContextForUserIdentifierChange importContext, string memberValue, Func<ProgressStep, Task> progressSink, ProgressStep subProgressStep, CancellationToken cancellationToken)
    {
      if (!importContext.BaseEntries.Remove(memberValue, out var entry))
      {
        // This entry is not from within base/child element of subsearch. To get its attributes we need a new LdapSearchResult.
        cancellationToken.ThrowIfCancellationRequested();
        entry = await LdapHelper.ReadAsync(importContext.Connection, memberValue, importContext.SubEntryFilter, importContext.SubAttributesToRequest, importContext.LdapSearchConstraints);
      }
      subProgressStep = subProgressStep with { Message = GetNameForProgress(entry, memberValue) };

      if (!LdapHelper.TryGetAttributeStringValues(entry, "objectClass", out ByteArrayAsUtf8StringView? objectClasses))
      {
        importContext.ProcessedEntries.Add(memberValue);
        return;
      }

      if (objectClasses.Contains(importContext.LdapVerbindung.UserObjectClass, StringComparer.OrdinalIgnoreCase))
      {
        await HandleUserIdentifierChangeAsync(importContext.LdapVerbindung, importContext.Schema, entry, importContext.NewUserIdentifierAttribute);

        importContext.ProcessedEntries.Add(memberValue);
      }
      else if (objectClasses.Contains(importContext.LdapVerbindung.GroupObjectClass, StringComparer.OrdinalIgnoreCase))
      {
        await ProcessGroupForUserIdentifierChangeAsync(importContext, entry, TrackAsSubProgress(progressSink, subProgressStep), cancellationToken);
      }
      else
      {
        importContext.ProcessedEntries.Add(memberValue);
      }
    }

    /// <summary>
    /// Moves one person to the new identifier. Users without the old identifier, or with no
    /// matching person, are skipped silently. If the new attribute has no value, a warning naming
    /// the person and both attributes is logged, and the person keeps its old identifier.
    /// </summary>
    private async Task HandleUserIdentifierChangeAsync(LdapVerbindung ldapVerbindung, LdapSchema schema, LdapEntry entry, string newUserIdentifierAttribute)
    {
      string? identifier = LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, ldapVerbindung.UserIdentifierAttribute);
      if (identifier == null)
      {
        // Skip this entry, because the userIdentifier which is used in the existing mappings are always required. So users without the attribute must be already in some sort of invalid state.
        return;
      }

      Person? person = await _personManager.GetPersonByExternalIdentifierAsync(identifier);
      if (person == null)
      {
        return;
      }

      string? newIdentifier = LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, newUserIdentifierAttribute);
      if (newIdentifier == null)
      {
        _apiEnvironment.Log.LogWarning(_apiEnvironment.Loc.ValueForKey(L10n.Ldap.PersonHatKeinenWertFuerDenNeuenIdentifier)
          .Replace("{{Person}}", await _personManager.GetBezeichnungForIdAsync(person.Id))
          .Replace("{{AltesUserIdentifierAttribute}}", ldapVerbindung.UserIdentifierAttribute)
          .Replace("{{AlterUserIdentifier}}", identifier)
          .Replace("{{NeuesUserIdentifierAttribute}}", newUserIdentifierAttribute));
        // Cannot set the identifier to null because it is a FK and required!

        return;
      }

      // DetectChanges lets the entity state show whether anything actually changed, so a person
      // whose old and new values are equal is not written.
      person.ExternalSource = "LdapWorker";
      person.ExternalIdentifier = newIdentifier;
      EntityEntry<Person> entityEntry = _apiEnvironment.DbContext.Entry(person);
      entityEntry.DetectChanges();
      if (entityEntry.State != EntityState.Unchanged)
        await _personManager.UpdateAsync(person.Id, person, false, _apiEnvironment.GetSystemUserPrincipal(), false);
    }

    /// <summary>
    /// Progress label: the first cn value when present and non-null, otherwise the given DN.
    /// </summary>
    private static string GetNameForProgress(LdapEntry entry, string distinguishedName)
    {
      if (LdapHelper.TryGetAttributeStringValues(entry, "cn", out ByteArrayAsUtf8StringView? nameAttribute) && nameAttribute is { Count: >= 1 } && nameAttribute[0] is { } name)
        return name;
      return distinguishedName;
    }

    /// <summary>
    /// Wraps a progress sink so that steps reported by a nested level are written as sub-steps of
    /// the enclosing step. The inner step's total and position go into TotalSubSteps and
    /// CurrentSubStep of a copy of the outer step. The copy returned by
    /// CopyWithSubProgressScaledIntoTotal is what reaches the outer sink. Each nesting level adds
    /// another wrapper, so deeper steps pass through every wrapper above them.
    /// </summary>
    private static Func<ProgressStep, Task> TrackAsSubProgress(Func<ProgressStep, Task> sink, ProgressStep progressStep)
    {
      return async ps =>
      {
        await sink((progressStep with { TotalSubSteps = ps.TotalSteps, CurrentSubStep = ps.CurrentStep }).CopyWithSubProgressScaledIntoTotal());
      };
    }

    /// <summary>
    /// Creates or updates the person for one user entry and returns it, or returns null when the
    /// entry is skipped. The identifier joins the current set before any other check, so an
    /// inactive user who is never created still counts as present and is not locked as removed.
    /// When user import is off, an existing person is returned unchanged for use in group
    /// assignment.
    /// </summary>
    private async Task<Person?> HandleUserImportAsync(LdapVerbindung ldapVerbindung, LdapSchema schema, LdapEntry entry, HashSet<string> currentUserIdentifiers)
    {
      string? identifier = LdapHelper.GetFirstStringifiedAttributeValueOrDefault(entry, schema, ldapVerbindung.UserIdentifierAttribute);
      if (identifier == null)
      {
        // Skip this entry, because the userIdentifier which is used in the existing mappings are always required
        return null;
      }
      currentUserIdentifiers.Add(identifier);

      Person? person = await _personManager.GetPersonByExternalIdentifierAsync(identifier);
      if (!ldapVerbindung.UserImportActive)
        return person;

      // Activity defaults to true. An accountExpires value parsed as a date before the current UTC
      // time makes the user inactive. If that does not apply, for example because the attribute is
      // missing or the date lies in the future, the account-disable flag of userAccountControl
      // decides. Without either attribute the user stays active.
      bool active = true;
      if (LdapHelper.TryGetAttributeByteValues(entry, "accountExpires", out ByteArrayView? accountExpiresAttribute) && accountExpiresAttribute is { Count: > 0 }
          && LdapAttributeValueHelper.ParseLargeIntegerAsAdDateTime(accountExpiresAttribute[0]) is { } accountExpires
          && accountExpires < _timeProvider.GetUtcNow().UtcDateTime)
      {
        active = false;
      }
      else if (LdapHelper.TryGetAttributeByteValues(entry, "userAccountControl", out ByteArrayView? userAccountControlAttribute) && userAccountControlAttribute is { Count: > 0 }
               && LdapAttributeValueHelper.ParseUserAccountControl(userAccountControlAttribute[0]) is { } userAccountControl)
      {
        // purely based on userAccountControl flags
        active = !userAccountControl.HasFlag(LdapAttributeValueHelper.UserAccountControl.AdsUfAccountDisable);
      }

      bool createPerson;
      if (person == null)
      {
        // Inactive users are never created, and returning null marks them as ignored.
        if (!active)
          return null;

        createPerson = true;
        person = new()
        {
          ErstelltDatenquelle = Datenquelle.Ldap,
        };
      }
      else
      {
        createPerson = false;
      }

      // map attributes
      foreach (LdapUserAttributeMapping attributeMapping in ldapVerbindung.UserAttributeMappings)
      {
        await MapSingleAttributeAsync(schema, entry, person, attributeMapping);
      }
      // External source and identifier link the person to this worker; later runs find the person
      // and detect removed users through them.
      person.GeaendertDatenquelle = Datenquelle.Ldap;
      person.ExternalSource = "LdapWorker";
      person.ExternalIdentifier = identifier;

      if (createPerson)
      {
        // New persons are added and are never locked or unlocked in the same run.
        await _personManager.AddAsync(person, _apiEnvironment.GetSystemUserPrincipal(), true);
      }
      else
      {
        // For existing persons, only a detected change leads to an update.
        EntityEntry<Person> entityEntry = _apiEnvironment.DbContext.Entry(person);
        entityEntry.DetectChanges();
        if (entityEntry.State != EntityState.Unchanged)
          await _personManager.UpdateAsync(person.Id, person, false, _apiEnvironment.GetSystemUserPrincipal(), true);
        // Locking and unlocking apply only to persons that already existed, and only when the
        // matching option is on.
        if (!active && ldapVerbindung.AutomaticallyLockInactiveUsers)
        {
          await LockPersonAsync(person);
        }
        else if (active && ldapVerbindung.AutomaticallyUnlockUsers)
        {
          await UnlockPersonAsync(person);
        }
      }

      return person;
    }

    /// <summary>
    /// Turns the recorded memberships into group assignments of the persons' media. It reads the
    /// current group assignments of all media belonging to persons in currentUserIdentifiers and
    /// builds the target assignments from the group mappings. The difference is sent as one batch.
    /// Example: medium 7 currently in groups {1, 2} with target {2, 3} yields an assignment to 3
    /// and a removal from 1.
    /// </summary>
    private async Task HandleGroupImportAsync(ImportContext importContext, HashSet<string> currentUserIdentifiers)
    {
      // Set groups for persons
      Dictionary<long, HashSet<long>> currentIdentmediumIdsToGroups = await _apiEnvironment.DbContext.Personen
        .Where(p => p.ExternalIdentifier != null && currentUserIdentifiers.Contains(p.ExternalIdentifier))
        .Join(_apiEnvironment.DbContext.Schliessmedien, p => p.Id, im => im.PersonId!.Value, (_, im) => im)
        .Select(im => new { Id = im.Id, BerechtigungsgruppenIds = _apiEnvironment.DbContext.Gruppenschliessungen.Where(b => b.SchliessmediumId == im.Id && b.Berechtigungsart != 0).Select(b => b.BerechtigungsgruppeId).ToHashSet() })
        .ToDictionaryAsync(p => p.Id, p => p.BerechtigungsgruppenIds);

      Dictionary<long, HashSet<long>> targetIdentmediumIdsToGroups = new();
      List<GruppenschliessungDTO> gruppenZuordnungen = new();

      if (importContext.LdapVerbindung.GroupMappings is { Count: > 0 })
      {
        // Mappings are grouped by target group, so one alreadyHandledGroups set covers all
        // mappings that feed the same target.
        foreach (IGrouping<long, LdapGroupMapping>? groupMappingGroup in importContext.LdapVerbindung.GroupMappings.GroupBy(gm => gm.TargetGroupId))
        {
          // Key for the current group mapping. This prevents double handling of sub group members.
          HashSet<string> alreadyHandledGroups = new(StringComparer.OrdinalIgnoreCase);
          foreach (LdapGroupMapping groupMapping in groupMappingGroup)
          {
            foreach (string? sourceGroup in groupMapping.SourceGroups)
            {
              // Source groups are named by identifier. Unknown identifiers, groups already handled
              // for this target and groups not recorded by the walk are skipped.
              if (!importContext.CurrentGroupIdentifiersToDns.TryGetValue(sourceGroup, out string? dn))
                continue;
              if (alreadyHandledGroups.Contains(dn))
                continue;
              if (!importContext.Entries.TryGetValue(dn, out var value))
                continue;

              // The source group is marked handled only when subgroups are included. Without that
              // flag, another mapping may map it again, which only re-adds the same target to the
              // same sets.
              if (groupMapping.IncludeSubGroups)
                alreadyHandledGroups.Add(dn);

              if (value.Item2.Count <= 0)
                continue;

              MapMemberToGroup(importContext, targetIdentmediumIdsToGroups, groupMapping.TargetGroupId, value.Item2, groupMapping.IncludeSubGroups, alreadyHandledGroups);
            }
          }
        }

        // Additions: each target group the medium does not already have is assigned with
        // ZuordnungGruppeZp1.
        foreach (var (identmediumId, currentGroupIds) in targetIdentmediumIdsToGroups)
        {
          var additionalGroups = !currentIdentmediumIdsToGroups.TryGetValue(identmediumId, out var previousGroupIds)
            ? currentGroupIds
            : currentGroupIds.Where(currentGroupId => !previousGroupIds.Contains(currentGroupId));

          gruppenZuordnungen.AddRange(additionalGroups.Select(currentGroupId => new GruppenschliessungDTO
          {
            BerechtigungsgruppeId = currentGroupId,
            SchliessmediumId = identmediumId,
            Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1,
          }));
        }
      }

      // Removals: every current group missing from the targets gets KeineBerechtigung. This runs
      // even when no group mappings exist, in which case every current group assignment of these
      // media is removed, including groups no mapping mentions.
      foreach (var (identmediumId, previousGroupIds) in currentIdentmediumIdsToGroups)
      {
        var removedGroups = !targetIdentmediumIdsToGroups.TryGetValue(identmediumId, out var targetGroupIds)
          ? previousGroupIds
          : previousGroupIds.Where(previousGroupId => !targetGroupIds.Contains(previousGroupId));

        gruppenZuordnungen.AddRange(removedGroups.Select(previousGroupId => new GruppenschliessungDTO
        {
          BerechtigungsgruppeId = previousGroupId,
          SchliessmediumId = identmediumId,
          Berechtigungsart = BerechtigungsArtGruppenschliessung.KeineBerechtigung,
        }));
      }

      if (gruppenZuordnungen.Count > 0)
      {
        // The whole batch goes to the permission worker in one call, and the returned list holds
        // the permissions it could not carry out.
        List<BerechtigungDTO> undurchfuehrbareBerechtigungen = await _berechtigungenZuordnenWorker.ZuordnenAsync([], [], [], gruppenZuordnungen, [], _apiEnvironment.GetSystemUserPrincipal(), false, true, false, true, false, false);

        // Only returned entries with an error are logged. The medium and group are looked up just
        // for the message, and when one is not found its placeholder is removed from the text.
        foreach (BerechtigungDTO berechtigung in undurchfuehrbareBerechtigungen)
        {
          Exception? fehler = berechtigung.FehlerVerarbeitung;
          if (fehler == null)
            continue;
          Schliessmedium? identmedium = ((berechtigung as IIdentmediumBerechtigungDTO)?.SchliessmediumId is { } id) ? await _schliessmedienManager.GetByIdAsync(id) : null;

          Berechtigungsgruppe? gruppe = (berechtigung is IBerechtigungsgruppenBerechtigungDTO gruppenBerechtigung
              ? (await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync(gruppenBerechtigung.BerechtigungsgruppeId))
              : (berechtigung is IOptionaleBerechtigungsgruppenBerechtigungDTO optionaleBerechtigungsgruppenBerechtigung && optionaleBerechtigungsgruppenBerechtigung.BerechtigungsgruppeId is { } berechtigungsgruppeId ? await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync(berechtigungsgruppeId) : null)
            );
          _apiEnvironment.Log.LogWarning(fehler, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumZuordnungFehlgeschlagen).Replace("{{Lanbenex}}", identmedium?.WHSchliessmediumId.ToString()).Replace("{{Name}}", gruppe?.Gruppenbezeichnung));
        }
      }
    }

    /// <summary>
    /// Adds targetGroupId to every medium of every person among the members; the dictionary passed
    /// in is the target assignment map being built. Members not recorded in Entries are skipped,
    /// and a person's media are queried per member. A member without a person is a group or an
    /// ignored entry. It is entered only with includeSubGroups and only the first time, because
    /// alreadyHandledGroups.Add returns false for a seen DN, which also stops cycles.
    /// </summary>
    private void MapMemberToGroup(ImportContext importContext, Dictionary<long, HashSet<long>> currentIdentmediumIdsToGroups, long targetGroupId,
        IReadOnlySet<string> members, bool includeSubGroups, ISet<string> alreadyHandledGroups)
    {
      foreach (string? memberValue in members)
      {
        if (!importContext.Entries.TryGetValue(memberValue, out var value))
          continue;

        // If the person is null, this is an OU. Otherwise this is a user.
        // Users get the target group, OUs not.
        if (value.Item1 != null)
        {
          var identmediumIds = _apiEnvironment.DbContext.Schliessmedien.Where(im => im.PersonId != null && im.PersonId == value.Item1.Id).Select(im => im.Id);
          foreach (long identmediumId in identmediumIds)
          {
            if (!currentIdentmediumIdsToGroups.TryGetValue(identmediumId, out HashSet<long>? identummediumGroups))
            {
              identummediumGroups = [];
              currentIdentmediumIdsToGroups.Add(identmediumId, identummediumGroups);
            }
            identummediumGroups.Add(targetGroupId);
          }
        }
        // If the person is null, this is a group or an OU
        else
        {
          // Prevent duplicate handling and infinite loops with nested ous
          if (!includeSubGroups || !alreadyHandledGroups.Add(memberValue))
            continue;

          // Recursive handling of its members for nested ous.
          if (value.Item2 is { Count: > 0 })
            MapMemberToGroup(importContext, currentIdentmediumIdsToGroups, targetGroupId, value.Item2, true, alreadyHandledGroups);
        }
      }
    }

    /// <summary>
    /// Locks every booked, not yet locked medium of the person as the system user. A failure on one
    /// medium is logged with its LanbeNex, and the remaining media are still processed. A person
    /// with no media at all is deleted with AktionsTyp.AutoGeloescht instead. A person whose media
    /// are all unbooked or already locked is left as is.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "Möglicherweise für weitere Funktionen verwendbar.")]
    private async Task LockPersonAsync(Person person)
    {
      var blueControlPrincipal = _apiEnvironment.GetSystemUserPrincipal();
      bool hasMedien = await _apiEnvironment.DbContext.Schliessmedien.AnyAsync(s => s.PersonId == person.Id);
      if (hasMedien)
      {
        List<Schliessmedium> identmedien = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id && s.Aufbuchung == true && s.Gesperrt != true).ToListAsync();
        foreach (Schliessmedium identmedium in identmedien)
        {
          try
          {
            await _identmediumSperrungWorker.SperrenAsync(identmedium, null, true, blueControlPrincipal, true, true);
          }
          catch (Exception e)
          {
            _apiEnvironment.Log.LogWarning(e, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumKonnteNichtGesperrtWerden).Replace("{{lanbenex}}", identmedium.LanbeNex.ToString()));
          }
        }
      }
      else
        await _personManager.DeleteAsync(person, blueControlPrincipal, AktionsTyp.AutoGeloescht, true);
    }

    /// <summary>
    /// Unlocks booked, locked media one by one and logs failures the same way. A person without
    /// media is left alone, since nothing is deleted here.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "Möglicherweise für weitere Funktionen verwendbar.")]
    private async Task UnlockPersonAsync(Person person)
    {
      bool hasMedien = await _apiEnvironment.DbContext.Schliessmedien.AnyAsync(s => s.PersonId == person.Id);
      if (hasMedien)
      {
        var blueControlPrincipal = _apiEnvironment.GetSystemUserPrincipal();
        List<Schliessmedium> identmedien = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id && s.Aufbuchung == true && s.Gesperrt == true).ToListAsync();
        foreach (Schliessmedium identmedium in identmedien)
        {
          try
          {
            await _identmediumSperrungWorker.EntsperrenAsync(identmedium, true, blueControlPrincipal, true);
          }
          catch (Exception e)
          {
            _apiEnvironment.Log.LogWarning(e, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumKonnteNichtEntsperrtWerden).Replace("{{lanbenex}}", identmedium.LanbeNex.ToString()));
          }
        }
      }
    }

    /// <summary>
    /// Fills one person field from the first source attribute whose first value is non-null. For
    /// the e-mail field the value must also contain '@'. If no source qualifies, the setter
    /// receives null. Example: with sources mail and userPrincipalName, mail missing and
    /// userPrincipalName a@b, the field is set to a@b. A target without a setter is skipped and
    /// left unchanged.
    /// </summary>
    private async Task MapSingleAttributeAsync(LdapSchema schema, LdapEntry entry, Person person, LdapUserAttributeMapping attributeMapping)
    {
      Func<Person, string?, Task>? setter = _personManager.GetImportWorkerSetter(attributeMapping.TargetAttribute);
      if (setter == null)
        return;

      foreach (string sourceAttribute in attributeMapping.SourceAttributes)
      {
        if (LdapHelper.TryGetStringifiedAttributeValues(entry, schema, sourceAttribute, out IReadOnlyList<string?>? optionalValues) && optionalValues is { Count: >= 1 } && optionalValues[0] is { } value && (attributeMapping.TargetAttribute != PersonDTO.FeldId.Email || value.Contains('@') ))
        {
          await setter(person, value);
          return;
        }
      }

      await setter(person, null);
    }
  }
}
