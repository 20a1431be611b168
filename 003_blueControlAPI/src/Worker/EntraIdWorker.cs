/*
 * Connects to Microsoft Graph as an app registration and synchronises Entra ID users and groups
 * into the local person and permission-group tables. CheckConnectionAsync, GetDetailsAsync and
 * GetGroupsAsync serve configuration screens: they test a connection, list the user and group
 * attributes that can be mapped, and list groups by a chosen identifier attribute.
 * PerformImportAsync runs the sync in phases. It resolves the configured source groups to Graph
 * object ids, creates or updates persons from users, and can lock persons that were not found
 * again. It then collects group memberships per target permission group and grants or revokes
 * group assignments for the persons' locking media. PerformUserIdentifierChangeAsync rewrites
 * stored external identifiers inside one database transaction when the user identifier attribute
 * changes; every public method builds and disposes its own Graph client.
 */
using Azure.Core;
using Azure.Identity;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading;
using Person = blueControlAPI.Datamodell.DbModell.Person;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// Holds only injected services; everything a run needs, such as the Graph client, identifier
    /// maps and step counters, lives in locals of the public methods, so calls share no state
    /// through the instance apart from these services and the database context reached through
    /// _apiEnvironment.
    /// </summary>
    public class EntraIdWorker : IEntraIdWorker
    {
        IIdentmediumSperrungWorker _identmediumSperrungWorker;
        private readonly IApiEnvironment _apiEnvironment;
        private readonly IPersonManager _personManager;
        private readonly ISchliessmedienManager _schliessmedienManager;
        private readonly IBerechtigungenZuordnenWorker _berechtigungenZuordnenWorker;
        private readonly ISystemprotokollWriter _systemprotokollWriter;
        private readonly MainMessageBroker _messageBroker;
        /// <summary>
        /// Supplies the current UTC time when HandleUserImportAsync decides whether a user's
        /// DeletedDateTime has already passed.
        /// </summary>
        private readonly TimeProvider _timeProvider;

        public EntraIdWorker(IApiEnvironment apiEnvironment, IPersonManager personManager, ISchliessmedienManager schliessmedienManager, IIdentmediumSperrungWorker identmediumSperrungWorker, IBerechtigungenZuordnenWorker berechtigungenZuordnenWorker, ISystemprotokollWriter systemprotokollWriter, MainMessageBroker messageBroker, TimeProvider timeProvider)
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
        /// Builds a Graph client that signs in with the client-credentials flow, using the tenant,
        /// client id and secret from the connection record against its AuthorityHost, so a
        /// non-default authority can be used. The single ".default" scope requests whatever
        /// application permissions were granted to that app registration, so what the later calls
        /// may read depends on those grants. Callers own the returned client and dispose it with
        /// using.
        /// </summary>
        private static GraphServiceClient GetGraphServiceClient(IEntraIdVerbindung entraIdVerbindung)
        {
            TokenCredentialOptions options = new ClientSecretCredentialOptions
            {
                AuthorityHost = entraIdVerbindung.AuthorityHost,
            };

            var clientSecretCredential = new ClientSecretCredential(entraIdVerbindung.TenantId, entraIdVerbindung.ClientId, entraIdVerbindung.ClientSecret, options);

            GraphServiceClient graphClient = new GraphServiceClient(clientSecretCredential, ["https://graph.microsoft.com/.default"]);

            return graphClient;
        }

        /// <summary>
        /// Probes the connection by requesting at most one group with the configured GroupFilter,
        /// if there is one, so one cheap request tests both the credentials and the filter syntax.
        /// Any exception, whether from sign-in, the network or a rejected filter, is wrapped into
        /// ObjectIsInvalid with the localised failure text and the original exception attached.
        /// </summary>
        public async Task<string> CheckConnectionAsync(IEntraIdVerbindung entraIdVerbindung)
        {
            // The client is disposed when the method returns, on the exception path as well.
            using var connection = GetGraphServiceClient(entraIdVerbindung);

            try
            {
                var groupsQuery = await connection.Groups.GetAsync(configuration =>
                {
                    // A blank filter is sent as null, so no $filter parameter is added to the
                    // request.
                    configuration.QueryParameters.Filter = !string.IsNullOrWhiteSpace(entraIdVerbindung.GroupFilter) ? entraIdVerbindung.GroupFilter : null;
                    configuration.QueryParameters.Top = 1;
                });

                // The returned group is not inspected; an empty result still counts as a working
                // connection.
                return _apiEnvironment.Loc.ValueForKey(L10n.VerbindungErfolgreich);
            }
            catch (Exception ex)
            {
                throw new ObjectIsInvalid(ex, _apiEnvironment.Loc.ValueForKey(L10n.VerbindungFehlgeschlagen));
            }
        }

        /// <summary>
        /// Collects what a configuration dialog needs in three steps that must all succeed: the
        /// reflected properties of the Graph User and Group classes, the directory's extension
        /// properties, and finally the group list. One client serves all three steps and is
        /// disposed at the end. groupIdentifierAttribute only affects the group list and falls back
        /// to a default as the private GetGroupsAsync describes.
        /// </summary>
        public async Task<EntraIdDetailsDTO> GetDetailsAsync(EntraIdVerbindung entraIdVerbindung, string? groupIdentifierAttribute = null)
        {
            // Zusätzliche Attribute holen
            using var graphClient = GetGraphServiceClient(entraIdVerbindung);

            // Benutzerattribute in die Liste übernehmen
            List<EntraIdAttributeDTO> userAttributes = [];

            // Gruppenattribute in die Liste übernehmen
            List<EntraIdAttributeDTO> groupAttributes = [];

            // C#-Klasseneigenschaften durchlaufen, um die Standard-Attribute zu holen
            userAttributes.AddRange(HandleClassProperties(MicrosoftGraphExtensions.GetUserProperties()));
            // HandleClassProperties flattens class properties into attribute descriptors such as
            // "Name" or, for one nested object, "Parent / Child" with the syntax "Parent/Child".
            groupAttributes.AddRange(HandleClassProperties(MicrosoftGraphExtensions.GetGroupProperties()));

            // IsSyncedFromOnPremises is left null, so neither only synced nor only cloud-only
            // extension properties are requested.
            var extensionPropertyResponse = await graphClient.DirectoryObjects.GetAvailableExtensionProperties.PostAsGetAvailableExtensionPropertiesPostResponseAsync(new()
            {
                IsSyncedFromOnPremises = null,
            });

            await graphClient.ForEachItemAsync(
                extensionPropertyResponse,
                static response => response.Value,
                extensionProperty =>
                {
                    // An extension property without TargetObjects cannot be assigned to a user or
                    // a group and is skipped.
                    if (extensionProperty.TargetObjects == null)
                    {
                        return Task.CompletedTask;
                    }

                    // The match is case-insensitive. A property that targets both User and Group
                    // goes into both lists as the same DTO instance, and properties that target
                    // neither are ignored.
                    bool isUser = extensionProperty.TargetObjects.Contains("User", StringComparer.OrdinalIgnoreCase);
                    bool isGroup = extensionProperty.TargetObjects.Contains("Group", StringComparer.OrdinalIgnoreCase);
                    if (isUser || isGroup)
                    {
                        // The label joins AppDisplayName and Name with ": " and becomes empty if
                        // that yields null, while the syntax is the raw extension name. Because
                        // the check is IsMultiValued == false, a missing flag counts as not
                        // single-valued.
                        var attributeDTO = new EntraIdAttributeDTO(blueControlAPI.Helper.StringHelper.ConcatWithSeparator(": ", extensionProperty.AppDisplayName, extensionProperty.Name) ?? string.Empty, extensionProperty.Name, extensionProperty.DataType, extensionProperty.IsMultiValued == false);
                        if (isUser)
                        {
                            userAttributes.Add(attributeDTO);
                        }

                        if (isGroup)
                        {
                            groupAttributes.Add(attributeDTO);
                        }
                    }

                    return Task.CompletedTask;
                }
            );

            // Gruppen holen
            var groups = await GetGroupsAsync(graphClient, entraIdVerbindung, groupIdentifierAttribute, CancellationToken.None);

            return new EntraIdDetailsDTO(userAttributes, groupAttributes, groups);
        }

        /// <summary>
        /// Public variant that owns its client and delegates to the static overload, which
        /// GetDetailsAsync also calls with its already open client.
        /// </summary>
        public async Task<List<EntraIdGroupDTO>> GetGroupsAsync(EntraIdVerbindung entraIdVerbindung, string? groupIdentifierAttribute = null, CancellationToken cancellationToken = default)
        {
            using var graphClient = GetGraphServiceClient(entraIdVerbindung);
            return await GetGroupsAsync(graphClient, entraIdVerbindung, groupIdentifierAttribute, cancellationToken);
        }

        /// <summary>
        /// Picks the identifier attribute in this order: the argument, then the connection's
        /// GroupIdentifierAttribute when the argument is null, then "Id" when the result is blank.
        /// Example: argument null and connection value "mail" use "mail". An argument of " " is not
        /// null, so ??= keeps it and the connection value is never read; it then becomes "Id".
        /// </summary>
        private static async Task<List<EntraIdGroupDTO>> GetGroupsAsync(GraphServiceClient graphClient, EntraIdVerbindung entraIdVerbindung, string? groupIdentifierAttribute, CancellationToken cancellationToken)
        {
            groupIdentifierAttribute ??= entraIdVerbindung.GroupIdentifierAttribute;
            if (string.IsNullOrWhiteSpace(groupIdentifierAttribute))
            {
                groupIdentifierAttribute = "Id";
            }

            // GetGroupGetterByPath turns the path into a function that reads that value from a
            // Group object; ToStringAsync later turns the value into text.
            var groupIdentifierGetter = groupIdentifierAttribute.GetGroupGetterByPath();

            var groupResponse = await graphClient.Groups.GetAsync(configuration =>
            {
                configuration.QueryParameters.Filter = string.IsNullOrWhiteSpace(entraIdVerbindung.GroupFilter) ? null : entraIdVerbindung.GroupFilter;
                // Id and DisplayName are always selected because the DTO needs both. For any other
                // identifier only the first path segment is added to $select, and the getter reads
                // the rest of the path from that returned node on the client.
                configuration.QueryParameters.Select = string.IsNullOrWhiteSpace(groupIdentifierAttribute) || string.Equals(groupIdentifierAttribute, "Id", StringComparison.OrdinalIgnoreCase) || string.Equals(groupIdentifierAttribute, "DisplayName", StringComparison.OrdinalIgnoreCase) ?
                [
                    "Id",
                    "DisplayName"
                ] :
                [
                    "Id",
                    "DisplayName",
                    AttributePathToODataSelect(groupIdentifierAttribute) // nur den obersten Knoten anfordern
                ];
            }, cancellationToken);

            // The list fills in the order in which ForEachItemAsync yields the groups.
            List<EntraIdGroupDTO> groups = [];
            // Alle Gruppen aufbereiten
            await graphClient.ForEachItemAsync(groupResponse, static response => response.Value, async group =>
            {
                var groupIdentifier = await groupIdentifierGetter(group).ToStringAsync();
                // Groups without an Id or with a blank identifier value are left out, so a group
                // that lacks the chosen attribute never shows up as selectable.
                if (!string.IsNullOrWhiteSpace(group.Id) && !string.IsNullOrWhiteSpace(groupIdentifier))
                {
                    groups.Add(new EntraIdGroupDTO(group.Id, group.DisplayName, groupIdentifier));
                }
            }, cancellationToken: cancellationToken);

            return groups;
        }

        /// <summary>
        /// Starts the flattening at level 0 with empty display and syntax prefixes.
        /// </summary>
        private static IEnumerable<EntraIdAttributeDTO> HandleClassProperties(IEnumerable<(string Name, Type Type)> properties)
        {
            return HandleSubClassProperties(0, string.Empty, string.Empty, properties);
        }

        /// <summary>
        /// Turns (name, type) pairs into attribute descriptors. Properties named OdataType are
        /// dropped, and so is every collection type except string. A type for which
        /// TryGetProperties finds sub-properties is expanded only while the level is below 1. At
        /// level 0 a child object "Address" with "City" gives the display "Address / City" and the
        /// syntax "Address/City". A child object met at level 1 yields nothing, and every other
        /// property becomes one leaf.
        /// </summary>
        private static IEnumerable<EntraIdAttributeDTO> HandleSubClassProperties(uint level, string namePrefix, string syntaxPrefix, IEnumerable<(string Name, Type Type)> properties)
        {
            return properties.SelectMany(p =>
            {
                if (string.Equals(p.Name, "OdataType", StringComparison.Ordinal) || (!p.Type.IsAssignableTo(typeof(string)) && p.Type.IsAssignableTo(typeof(System.Collections.IEnumerable))))
                {
                    return [];
                }

                // Ein Kindobjekt aufschlüsseln
                if (MicrosoftGraphExtensions.TryGetProperties(p.Type, out var subProperties))
                {
                    // Nur 1 Unterknoten unterstützt
                    return level < 1 ? HandleSubClassProperties(level + 1, namePrefix + p.Name + " / ", syntaxPrefix + p.Name + "/", subProperties) : [];
                }

                // A leaf keeps the full slash path as its syntax, so the same string can later be
                // passed to the path getters and to AttributePathToODataSelect.
                return [new(namePrefix + p.Name, syntaxPrefix + p.Name, GetTypeName(p.Type), IsSingleValued(p.Type))];
            });
        }

        /// <summary>
        /// Returns the CLR type name, with "?" for nullable value types. Example:
        /// Nullable&lt;bool&gt; gives "Boolean?" and DateTimeOffset gives "DateTimeOffset".
        /// </summary>
        private static string GetTypeName(Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                return GetTypeName(underlying) + "?";
            }

            return type.Name;
        }

        /// <summary>
        /// Strings implement IEnumerable&lt;char&gt;, so they are tested first and count as single
        /// values; every other enumerable counts as multi-valued.
        /// </summary>
        private static bool IsSingleValued(Type type)
        {
            return type.IsAssignableTo(typeof(string)) || !type.IsAssignableTo(typeof(System.Collections.IEnumerable));
        }

        /// <summary>
        /// Pairs a person field with its ordered source getters, which are tried in turn until one
        /// yields a usable value, and with the setter from the person manager. A null setter makes
        /// MapSingleAttributeAsync leave the field untouched.
        /// </summary>
        private record UserAttributeMapping(
            PersonDTO.FeldId TargetAttribute,
            List<Func<User, object?>> Getter,
            Func<Person, string?, Task>? Setter);                 // kann NULL sein

        /// <summary>
        /// Runs the full sync for one connection. A null connection, or one with both group and
        /// user import switched off, only sends one finished "inactive" progress step and writes no
        /// protocol entries. Otherwise the phases below run in order. Persons are created before
        /// memberships are evaluated, because membership lookups only find persons that are already
        /// stored under an external identifier.
        /// </summary>
        public async Task PerformImportAsync(EntraIdVerbindung entraIdVerbindung, CancellationToken cancellationToken = default)
        {
            if (entraIdVerbindung == null || (!entraIdVerbindung.GroupImportActive && !entraIdVerbindung.UserImportActive))
            {
                await _messageBroker.SendProgress(new(1, 1, _apiEnvironment.Loc.ValueForKey(L10n.inaktiv)));
            }
            else
            {
                // The start entry is written before any Graph call, so a failed sign-in still
                // leaves both a start entry and a failure entry.
                await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.EntraId, SystemEreignis.EntraIdImportGestartet, "", _apiEnvironment.GetUserPrincipal());

                try
                {
                    // 1) den Verbindungsdatensatz inkl. Mappings frisch laden
                    await _apiEnvironment.DbContext.EnsureCollectionLoadedAsync(entraIdVerbindung, lv => lv.GroupMappings, cancellationToken);
                    // 1.1) den Verbindungsdatensatz inkl. weiterer Attribut-Mappings frisch laden
                    if (entraIdVerbindung.UserImportActive)
                    {
                        // User attribute mappings are only needed for the user import and are
                        // loaded only then. Group mappings are loaded in every case, because step
                        // 2 reads them even in a run that imports only users.
                        await _apiEnvironment.DbContext.EnsureCollectionLoadedAsync(entraIdVerbindung, lv => lv.UserAttributeMappings, cancellationToken);
                    }

                    using var graphClient = GetGraphServiceClient(entraIdVerbindung);

                    // A blank identifier attribute falls back to the Graph object id, for groups
                    // and for users alike.
                    var groupIdentifierAttribute = !string.IsNullOrWhiteSpace(entraIdVerbindung.GroupIdentifierAttribute) ? entraIdVerbindung.GroupIdentifierAttribute : "Id";
                    var userIdentifierAttribute = !string.IsNullOrWhiteSpace(entraIdVerbindung.UserIdentifierAttribute) ? entraIdVerbindung.UserIdentifierAttribute : "Id";
                    var groupIdentifierGetter = groupIdentifierAttribute.GetGroupGetterByPath();
                    // The user getter is applied to every user the later queries return, whether
                    // the user is being imported or only resolved as a group member.
                    var userIdentifierGetter = userIdentifierAttribute.GetUserGetterByPath();

                    // 2) Quellgruppen den Zielgruppen zuordnen, getrennt nach mit und ohne Untergruppen
                    Dictionary<string, (HashSet<long> IdsOnly, HashSet<long> IdWithSubGroups)> groupsToImport = entraIdVerbindung.GroupMappings
                        .SelectMany(gm => gm.SourceGroups.Select(sg => (sg, gm)))
                        .GroupBy(t => t.sg, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(
                            g => g.Key,
                            g => (
                                IdsOnly: g.Where(t => !t.gm.IncludeSubGroups).Select(t => t.gm.TargetGroupId).ToHashSet(),
                                IdWithSubGroups: g.Where(t => t.gm.IncludeSubGroups).Select(t => t.gm.TargetGroupId).ToHashSet()
                            ),
                            StringComparer.OrdinalIgnoreCase
                        );

                    // groupsToImport, built above, maps each source group identifier
                    // case-insensitively to its target permission-group ids, split by
                    // IncludeSubGroups. Example: mapping A (target 10, no subgroups) with sources
                    // "g1" and "G2", plus mapping B (target 20, with subgroups) with source "G1",
                    // give {"g1": ({10}, {20}), "G2": ({10}, {})}. importUsersFromGroups holds the
                    // groups whose members are imported as persons, also compared
                    // case-insensitively.
                    HashSet<string> importUsersFromGroups = entraIdVerbindung.ImportUsersFromGroups.ToHashSet(StringComparer.OrdinalIgnoreCase);

                    // Translates configured identifiers into Graph object ids, which the per-group
                    // member requests need. Identifiers that stay unresolved are skipped silently
                    // in steps 4 and 6 and are not counted in totalSteps.
                    Dictionary<string, string> groupIdentifierToId = new(StringComparer.OrdinalIgnoreCase);

                    // For any identifier other than "Id", every group is read with only Id and the
                    // identifier's top node selected and with no GroupFilter applied. Only groups
                    // named in a mapping or in the user-import list are recorded.
                    if (!string.Equals(groupIdentifierAttribute, "Id", StringComparison.OrdinalIgnoreCase))
                    {
                        var allGroupsQuery = await graphClient.Groups.GetAsync((config) =>
                        {
                            // Nur die relevanten Attribute zurückgeben lassen
                            config.QueryParameters.Select = ["Id", AttributePathToODataSelect(groupIdentifierAttribute)];
                        }, cancellationToken);

                        await graphClient.ForEachItemAsync(
                            allGroupsQuery,
                            static response => response.Value,
                            async group =>
                            {
                                // A group without a value for the identifier cannot be matched and
                                // is ignored.
                                var groupIdentifier = await groupIdentifierGetter(group).ToStringAsync();
                                if (!string.IsNullOrWhiteSpace(groupIdentifier))
                                {
                                    if (groupsToImport.ContainsKey(groupIdentifier) || importUsersFromGroups.Contains(groupIdentifier))
                                    {
                                        // Add is used here rather than TryAdd, so two groups with
                                        // the same identifier value raise an exception, and the
                                        // import then ends through the failure path.
                                        groupIdentifierToId.Add(groupIdentifier, group.Id!);
                                    }
                                }
                            },
                            cancellationToken: cancellationToken
                        );
                    }
                    else
                    {
                        // When the identifier is "Id", the configured values already are object
                        // ids and map to themselves. TryAdd copes with a group that is listed for
                        // both mapping and user import.
                        foreach (var key in groupsToImport.Keys)
                        {
                            groupIdentifierToId.TryAdd(key, key);
                        }

                        foreach (var key in importUsersFromGroups)
                        {
                            groupIdentifierToId.TryAdd(key, key);
                        }
                    }

                    Dictionary<long, HashSet<long>> groupUsers;
                    // Every target group id gets an entry with an empty set. A target group whose
                    // sources yield no known members therefore still reaches
                    // HandleGroupImportAsync, which revokes its imported assignments.
                    if (entraIdVerbindung.GroupImportActive)
                    {
                        // Ein Verzeichnis mit allen relevanten Gruppen erstellen
                        var usersGroupedByGroup = groupsToImport.Values.SelectMany(v => v.IdWithSubGroups.Concat(v.IdsOnly)).Distinct();

                        // Alle Gruppen, die direkt eine Berechtigung haben
                        groupUsers = usersGroupedByGroup.ToDictionary(id => id, _ => new HashSet<long>());
                    }
                    else
                    {
                        // Alle Gruppen, die direkt eine Berechtigung haben
                        groupUsers = [];
                    }

                    // Counts one base step, then the user phase, then the group phase. The user
                    // phase is one step for an unfiltered import, otherwise one step per resolved
                    // user-import group. The group phase is one step per resolved identifier that
                    // appears in some mapping plus one per target group. Example: two user-import
                    // groups of which one resolves, three resolved mapped sources and two target
                    // groups give 1 + 1 + (3 + 2) = 7.
                    int totalSteps = 1 + (!entraIdVerbindung.UserImportActive ? 0 : (entraIdVerbindung.ImportUsersWithoutGroupFiltering ? 1 : importUsersFromGroups.Count(groupIdentifierToId.ContainsKey))) + (!(entraIdVerbindung.GroupImportActive) ? 0 : (groupIdentifierToId.Keys.Count(cm => entraIdVerbindung.GroupMappings.Any(gm => gm.SourceGroups.Any(sg => StringComparer.OrdinalIgnoreCase.Equals(sg, cm)))) + groupUsers.Count));

                    // A run that locks removed users adds one more step.
                    var verifyUserToDelete = entraIdVerbindung != null && entraIdVerbindung.UserImportActive && entraIdVerbindung.AutomaticallyLockRemovedUsers;
                    if (verifyUserToDelete)
                    {
                        totalSteps++;
                    }

                    int currentStep = 1;

                    // 3) alle bisher aus dieser Quelle importierten Personen-Identifier holen
                    var existingUserIdentifiers = await _personManager.GetExternalIdentifiersForSourceAsync("EntraIdWorker");

                    // existingUserIdentifiersHS holds the identifiers known before this run.
                    // currentUserIdentifiers collects the identifiers seen now, and because
                    // HashSet.Add returns false for a known identifier, each Graph user is
                    // processed only once per run.
                    HashSet<string> existingUserIdentifiersHS = new(existingUserIdentifiers, StringComparer.OrdinalIgnoreCase);
                    HashSet<string> currentUserIdentifiers = new(StringComparer.OrdinalIgnoreCase);

                    // 4) Benutzer importieren
                    if (entraIdVerbindung.UserImportActive)
                    {
                        // The select list always includes Id, AccountEnabled and DeletedDateTime
                        // for the active check, plus the top node of the identifier. The
                        // case-insensitive set drops the repeat when a mapping names one of these
                        // again.
                        var attributesToRequest = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                        {
                            "Id",
                            "AccountEnabled",
                            "DeletedDateTime",
                            AttributePathToODataSelect(userIdentifierAttribute)
                        };

                        // Attribute aus Mappings hinzufügen
                        attributesToRequest.UnionWith(entraIdVerbindung.UserAttributeMappings.SelectMany(m => m.SourceAttributes).Select(AttributePathToODataSelect));

                        // Each mapping is prepared once per run: its source paths become getters,
                        // and its target field gets the person manager's setter.
                        var userAttributeMappings = entraIdVerbindung.UserAttributeMappings.Select(uam =>
                            new UserAttributeMapping(
                                uam.TargetAttribute,
                                GetGetter(uam.SourceAttributes),
                                _personManager.GetImportWorkerSetter(uam.TargetAttribute)
                            )
                        ).ToList();

                        // die ausgewählten Attribute z.B. Benutzernummer, Nachname, Vorname, Geburtsdatum
                        var attributesToRequestArray = attributesToRequest.ToArray();

                        // Without group filtering, all users that match UserFilter are imported in
                        // a single counted step.
                        if (entraIdVerbindung.ImportUsersWithoutGroupFiltering)
                        {
                            await _messageBroker.SendProgress(new(totalSteps, currentStep++, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.Personenstammdaten)));

                            var usersQuery = await QueryUsersAsync<Microsoft.Graph.Users.UsersRequestBuilder.UsersRequestBuilderGetQueryParameters>(graphClient.Users.GetAsync, attributes => configuration =>
                            {
                                if (!string.IsNullOrWhiteSpace(entraIdVerbindung.UserFilter))
                                {
                                    configuration.QueryParameters.Filter = entraIdVerbindung.UserFilter;
                                }
                                // Nur die relevanten Attribute zurückgeben lassen
                                configuration.QueryParameters.Select = attributes;
                            }, attributesToRequestArray, cancellationToken);

                            // Attributes are read and persons written while the query result is
                            // walked.
                            await HandleUserImportAsync(entraIdVerbindung, graphClient, currentUserIdentifiers, usersQuery, userIdentifierGetter, userAttributeMappings, cancellationToken);
                        }
                        else if (importUsersFromGroups != null && importUsersFromGroups.Count > 0)
                        {
                            var stepProgress = _apiEnvironment.Loc.ValueForKey(L10n.Ldap.LeseGruppe);
                            // Nur die Benutzer der anzulegenden Gruppen anlegen
                            foreach (var groupIdentifier in importUsersFromGroups)
                            {
                                if (groupIdentifierToId.TryGetValue(groupIdentifier, out var groupId))
                                {
                                    // The step is announced before the group is read and advanced
                                    // after it, so each resolved group uses exactly one step.
                                    await _messageBroker.SendProgress(new(totalSteps, currentStep, stepProgress.Replace("{{gruppe}}", await GetGroupNameForProgressAsync(graphClient, groupId, cancellationToken))));

                                    var groupUsersQuery = await QueryUsersAsync<Microsoft.Graph.Groups.Item.TransitiveMembers.GraphUser.GraphUserRequestBuilder.GraphUserRequestBuilderGetQueryParameters>(graphClient.Groups[groupId].TransitiveMembers.GraphUser.GetAsync, attributes => configuration =>
                                    {
                                        if (!string.IsNullOrWhiteSpace(entraIdVerbindung.UserFilter))
                                        {
                                            configuration.QueryParameters.Filter = entraIdVerbindung.UserFilter;
                                        }
                                        // Nur die relevanten Attribute zurückgeben lassen
                                        configuration.QueryParameters.Select = attributes;
                                    }, attributesToRequestArray, cancellationToken);

                                    await HandleUserImportAsync(entraIdVerbindung, graphClient, currentUserIdentifiers, groupUsersQuery, userIdentifierGetter, userAttributeMappings, cancellationToken);

                                    currentStep++;
                                }
                            }
                        }
                    }

                    // 5) ggf. Benutzer sperren, die nicht mehr im Fokus sind
                    if (entraIdVerbindung != null && entraIdVerbindung.UserImportActive && entraIdVerbindung.AutomaticallyLockRemovedUsers)
                    {
                        // altes Verzeichnis vergleichen, ggf. Benutzer sperren bzw. löschen
                        await _messageBroker.SendProgress(new(totalSteps, currentStep++, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.GeloeschtePersonenSperren)));

                        // Was war vorhanden und ist nicht mehr dabei?
                        existingUserIdentifiersHS.ExceptWith(currentUserIdentifiers);

                        // After ExceptWith, only identifiers from earlier imports that were not
                        // seen in this run remain. Example: earlier {a, b, c} and now {b, c, d}
                        // leave {a}. With group filtering, a user who left every listed group or
                        // no longer matches UserFilter counts as removed too. Each remaining
                        // person still stored goes to LockPersonAsync, which deletes a person who
                        // has no media.
                        foreach (var identifier in existingUserIdentifiersHS)
                        {
                            var existing = await _personManager.GetPersonByExternalIdentifierAsync(identifier);
                            if (existing != null)
                            {
                                await LockPersonAsync(existing);
                            }
                        }
                    }
                    else
                    {
                        // Ohne Sperrlauf die bisher bekannten Benutzer für die Gruppenzuordnung verwenden
                        currentUserIdentifiers = existingUserIdentifiersHS;
                    }

                    // 6) Einen Dictionary<long,HashSet<long>> mit allen Gruppenzugehörigkeiten erstellen
                    if (entraIdVerbindung.GroupImportActive)
                    {
                        // Nur die für die Zuordnung nötigen Attribute anfordern
                        var attributesToRequestArray = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                        {
                            "Id",
                            "AccountEnabled",
                            "DeletedDateTime",
                            AttributePathToODataSelect(userIdentifierAttribute)
                        }.ToArray();

                        // Für jede Gruppe Benutzer Mitglieder holen
                        var stepProgress = _apiEnvironment.Loc.ValueForKey(L10n.Ldap.LeseGruppe);
                        // Each source group is read at most twice: transitively for targets that
                        // include subgroups, and directly for the others. The persons found are
                        // merged into the sets of the matching targets in groupUsers. This step
                        // only resolves persons and never creates or updates them.
                        foreach (var (groupIdentifier, (idsOnly, idWithSubGroups)) in groupsToImport)
                        {
                            if (groupIdentifierToId.TryGetValue(groupIdentifier, out var groupId))
                            {
                                // One step per resolved source group, as counted in totalSteps.
                                await _messageBroker.SendProgress(new(totalSteps, currentStep++, stepProgress.Replace("{{gruppe}}", await GetGroupNameForProgressAsync(graphClient, groupId, cancellationToken))));

                                // Alle Benutzer der Gruppe inkl. ihrer Untergruppen
                                if (idWithSubGroups.Count > 0)
                                {
                                    // Targets with IncludeSubGroups need the transitive member
                                    // list, which includes users of nested groups.
                                    var groupMembersQuery = await QueryUsersAsync<Microsoft.Graph.Groups.Item.TransitiveMembers.GraphUser.GraphUserRequestBuilder.GraphUserRequestBuilderGetQueryParameters>(graphClient.Groups[groupId].TransitiveMembers.GraphUser.GetAsync, attributes => configuration =>
                                    {
                                        if (!string.IsNullOrWhiteSpace(entraIdVerbindung.UserFilter))
                                        {
                                            configuration.QueryParameters.Filter = entraIdVerbindung.UserFilter;
                                        }
                                        // Nur die relevanten Attribute zurückgeben lassen
                                        configuration.QueryParameters.Select = attributes;
                                    }, attributesToRequestArray, cancellationToken);

                                    await HandleGroupMembersAsync(graphClient, groupUsers, groupMembersQuery, userIdentifierGetter, idWithSubGroups, cancellationToken);
                                }

                                // Nur die direkten Benutzer der Gruppe
                                if (idsOnly.Count > 0 && (entraIdVerbindung.GroupImportActive || idWithSubGroups.Count < 1))
                                {
                                    // Members without TransitiveMembers returns only the direct
                                    // user members, so users who belong only through nested groups
                                    // are not added to IdsOnly targets.
                                    var groupMembersQuery = await QueryUsersAsync<Microsoft.Graph.Groups.Item.Members.GraphUser.GraphUserRequestBuilder.GraphUserRequestBuilderGetQueryParameters>(graphClient.Groups[groupId].Members.GraphUser.GetAsync, attributes => configuration =>
                                    {
                                        if (!string.IsNullOrWhiteSpace(entraIdVerbindung.UserFilter))
                                        {
                                            configuration.QueryParameters.Filter = entraIdVerbindung.UserFilter;
                                        }
                                        // Nur die relevanten Attribute zurückgeben lassen
                                        configuration.QueryParameters.Select = attributes;
                                    }, attributesToRequestArray, cancellationToken);

                                    await HandleGroupMembersAsync(graphClient, groupUsers, groupMembersQuery, userIdentifierGetter, idsOnly, cancellationToken);
                                }
                            }
                        }

                        stepProgress = _apiEnvironment.Loc.ValueForKey(L10n.Ldap.PersonenGruppenZuordnen);
                        // Für jede Zielgruppe die ermittelten Personen zuordnen
                        foreach (var (groupId, personIds) in groupUsers)
                        {
                            // The progress text uses the permission group's name from the
                            // database, or the numeric id when no such group is found.
                            await _messageBroker.SendProgress(new(totalSteps, currentStep++, stepProgress.Replace("{{gruppe}}", (await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync([groupId], cancellationToken))?.Gruppenbezeichnung ?? $"{groupId}")));

                            // currentUserIdentifiers limits the revocation in
                            // HandleGroupImportAsync to media of persons stored under one of these
                            // identifiers.
                            await HandleGroupImportAsync(groupId, personIds, currentUserIdentifiers);
                        }
                    }

                    // The final message always reports totalSteps of totalSteps, whatever value
                    // currentStep reached.
                    await _messageBroker.SendProgress(new(totalSteps, totalSteps, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.ImportFertig)));
                }
                catch (Exception ex)
                {
                    // The failure entry carries only the exception message; throw; then passes the
                    // original exception on with its stack trace intact.
                    await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.EntraId, SystemEreignis.EntraIdImportFehlgeschlagen, ex.Message, _apiEnvironment.GetUserPrincipal());

                    throw;
                }

                // Reached only when the try block finished without an exception.
                await _systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.EntraId, SystemEreignis.EntraIdImportErfolgreich, "", _apiEnvironment.GetUserPrincipal());
            }
        }

        /// <summary>
        /// Reduces an attribute path to its first segment for $select. A path without "/" comes
        /// back unchanged, and the path getters evaluate the remaining segments on the client from
        /// the returned node.
        /// </summary>
        private static string AttributePathToODataSelect(string attr)
        {
            int i = attr.IndexOf('/');
            return i < 0 ? attr : attr[..i];   // z. B. memberOf/microsoft.graph.group/value -> memberOf
        }

        /// <summary>
        /// Runs a user query with the given select list. configureRequestBuilder builds the request
        /// configuration from an attribute array, so the same filter can be applied again with a
        /// shorter list. Only an ODataError with the code Request_UnsupportedQuery triggers the
        /// fallback, and every other error propagates unchanged.
        /// </summary>
        private static async Task<UserCollectionResponse> QueryUsersAsync<TConfig>(Func<Action<RequestConfiguration<TConfig>>, CancellationToken, Task<UserCollectionResponse?>> getAsync, Func<string[], Action<RequestConfiguration<TConfig>>> configureRequestBuilder, string[] attributes, CancellationToken cancellationToken) where TConfig : class, new()
        {
            try
            {
                var response = await getAsync(configureRequestBuilder(attributes), cancellationToken);
                return response!;
            }
            catch (Microsoft.Graph.Models.ODataErrors.ODataError ex) when (string.Equals(ex.Error?.Code, "Request_UnsupportedQuery", StringComparison.OrdinalIgnoreCase))
            {
                // Example: ["Id", "AccountEnabled", "DeletedDateTime", "mail"] shrinks to
                // ["mail"], and the request is retried once. If a mapped attribute such as
                // "givenName" is also present, two entries remain and the original error is
                // rethrown. List.Remove compares exactly, which matches the literal names the
                // callers insert.
                var attributesToReturn = attributes.ToList();
                attributesToReturn.Remove("Id");
                // The fallback keeps only the one identifier attribute. Id is always dropped.
                // AccountEnabled and DeletedDateTime are dropped only while more than one
                // entry remains, so when the identifier is itself one of those fields, the list
                // does not shrink to nothing.
                if (attributesToReturn.Count > 1)
                {
                    attributesToReturn.Remove("AccountEnabled");
                }
                if (attributesToReturn.Count > 1)
                {
                    attributesToReturn.Remove("DeletedDateTime");
                }

                // Höchstens 1 unbekanntes Attribut in der Where-Bedingung. Damit wird der Aufruf hoffentlich funktionieren.
                if (attributesToReturn.Count > 1)
                {
                    throw;
                }

                var response = await getAsync(configureRequestBuilder(attributesToReturn.ToArray()), cancellationToken);
                return response!;
            }
        }

        /// <summary>
        /// Returns one getter per source attribute path in the configured order, which is the order
        /// MapSingleAttributeAsync tries them in.
        /// </summary>
        private static List<Func<User, object?>> GetGetter(List<string> sourceAttributes)
        {
            return sourceAttributes.Select(sourceAttribute => sourceAttribute.GetUserGetterByPath()).ToList();
        }

        /// <summary>
        /// Switches the user identifier attribute and rewrites each stored person's external
        /// identifier to match. All users that match UserFilter are read with Id and the top nodes
        /// of the old and new attributes, an old-to-new map is built, and persons found under the
        /// old value are updated. The connection is then saved with the new attribute. Everything
        /// runs in one database transaction, and if a step throws before CommitAsync, disposing the
        /// uncommitted transaction rolls the changes back.
        /// </summary>
        public async Task PerformUserIdentifierChangeAsync(EntraIdVerbindung entraIdVerbindung, string newUserIdentifierAttribute, CancellationToken cancellationToken = default)
        {
            var principal = _apiEnvironment.GetSystemUserPrincipal();

            // Progress here is only a start message and a finished message, and totalSteps stays
            // 1.
            int totalSteps = 1;
            var progress = new ProgressStep(0, totalSteps, _apiEnvironment.Loc.ValueForKey(L10n.BitteEinenMomentGeduld));
            await _messageBroker.SendProgress(progress);

            await using var transaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync(cancellationToken);

            using var client = GetGraphServiceClient(entraIdVerbindung);

            var attributesToRequest = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                {
                    "Id",
                    AttributePathToODataSelect(entraIdVerbindung.UserIdentifierAttribute),
                    AttributePathToODataSelect(newUserIdentifierAttribute)
                }.ToArray();

            var oldIdentifierGetter = entraIdVerbindung.UserIdentifierAttribute.GetUserGetterByPath();

            var newIdentifierGetter = newUserIdentifierAttribute.GetUserGetterByPath();

            // Keys are compared case-insensitively, so old identifiers that differ only in case
            // share one entry.
            Dictionary<string/*OldIdentifier*/, string?/*NewIdentifier*/> idMapping = new(StringComparer.OrdinalIgnoreCase);

            var usersQuery = await client.Users.GetAsync((config) =>
            {
                if (!string.IsNullOrWhiteSpace(entraIdVerbindung.UserFilter))
                {
                    config.QueryParameters.Filter = entraIdVerbindung.UserFilter;
                }
                // Nur die relevanten Attribute zurückgeben lassen
                config.QueryParameters.Select = attributesToRequest;
            }, cancellationToken);

            // This query has no unsupported-query fallback, so a Request_UnsupportedQuery error
            // ends the method before any person has been changed.
            await client.ForEachItemAsync(
                usersQuery,
                users => users.Value,
                async user =>
                {
                    var oldIdentifier = await oldIdentifierGetter(user).ToStringAsync();
                    if (!string.IsNullOrEmpty(oldIdentifier))
                    {
                        // The first non-blank new value for an old identifier is kept. An entry
                        // whose stored new value is blank is overwritten by a later user with the
                        // same old identifier, and users with a null or empty old value are
                        // ignored.
                        if (!idMapping.TryGetValue(oldIdentifier, out var newIdentifier) || string.IsNullOrWhiteSpace(newIdentifier))
                        {
                            newIdentifier = await newIdentifierGetter(user).ToStringAsync();
                            idMapping[oldIdentifier] = newIdentifier;
                        }
                    }
                },
                cancellationToken: cancellationToken
            );

            foreach (var (oldIdentifier, newIdentifier) in idMapping)
            {
                // Only persons already stored under the old identifier are changed; map entries
                // without a person are ignored.
                var existing = await _personManager.GetPersonByExternalIdentifierAsync(oldIdentifier);
                if (existing != null)
                {
                    // A person without a value for the new attribute keeps the old identifier, and
                    // a warning naming the person and both attributes is logged.
                    if (string.IsNullOrWhiteSpace(newIdentifier))
                    {
                        _apiEnvironment.Log.LogWarning(_apiEnvironment.Loc.ValueForKey(L10n.Ldap.PersonHatKeinenWertFuerDenNeuenIdentifier).Replace("{{Person}}", await _personManager.GetBezeichnungForIdAsync(existing.Id)).Replace("{{AltesUserIdentifierAttribute}}", entraIdVerbindung.UserIdentifierAttribute).Replace("{{AlterUserIdentifier}}", oldIdentifier).Replace("{{NeuesUserIdentifierAttribute}}", newUserIdentifierAttribute));
                        continue;
                    }

                    // Den neuen Identifier setzen
                    existing.ExternalSource = "EntraIdWorker";
                    existing.ExternalIdentifier = newIdentifier;

                    var updateEntity = _apiEnvironment.DbContext.Entry(existing);

                    // DetectChanges makes the entry state reflect the new values, so UpdateAsync
                    // runs only when something changed, which is not the case when the old and new
                    // attribute yield the same value.
                    updateEntity.DetectChanges();
                    if (updateEntity.State != EntityState.Unchanged)
                    {
                        await _personManager.UpdateAsync(existing.Id, existing, false, principal, false);
                    }
                }
            }

            // The connection is updated inside the same transaction, so the identifiers and the
            // attribute that defines them are committed together.
            entraIdVerbindung.UserIdentifierAttribute = newUserIdentifierAttribute;

            await _apiEnvironment.ResolveService<IEntraIdVerbindungenManager>().UpdateAsync(entraIdVerbindung.Id, entraIdVerbindung, true, principal, false);

            await transaction.CommitAsync(cancellationToken);

            progress = new(totalSteps, totalSteps, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.ImportFertig));
            await _messageBroker.SendProgress(progress);
        }

        /// <summary>
        /// Liefert den Anzeigenamen einer Gruppe anhand ihrer ID oder die ID selbst, falls kein Anzeigename vorhanden ist.
        /// </summary>
        /// <param name="client">Der Graph-Client.</param>
        /// <param name="id">Die ID der Gruppe.</param>
        /// <param name="cancellationToken">Ein Token zum Abbrechen.</param>
        /// <returns>DisplayName oder ID.</returns>
        private static async Task<string> GetGroupNameForProgressAsync(GraphServiceClient client, string id, CancellationToken cancellationToken)
        {
            // Costs one extra Graph request per progress message, with only DisplayName selected.
            var group = await client.Groups[id].GetAsync(configuration => { configuration.QueryParameters.Select = ["DisplayName"]; }, cancellationToken);
            return !string.IsNullOrWhiteSpace(group?.DisplayName) ? group.DisplayName : id;
        }

        /// <summary>
        /// Behandelt den Import von Benutzern basierend auf den angegebenen Parametern.
        /// </summary>
        /// <param name="entraIdVerbindung">Die Verbindung zu EntraId.</param>
        /// <param name="client">Der Graph-Client.</param>
        /// <param name="currentUserIdentifiers">Die Menge der aktuellen Benutzer-Identifikatoren.</param>
        /// <param name="userQuery">Die Benutzerabfrage.</param>
        /// <param name="userIdentifierGetter">Der Getter für die Benutzer-Identifikatoren.</param>
        /// <param name="userAttributeMappings">Die Benutzerattribut-Zuordnungen.</param>
        /// <param name="cancellationToken">Ein Cancellation Token, das zur Steuerung des Abbruchs verwendet wird.</param>
        private async Task HandleUserImportAsync(EntraIdVerbindung entraIdVerbindung, GraphServiceClient client, HashSet<string> currentUserIdentifiers, UserCollectionResponse userQuery, Func<User, object?> userIdentifierGetter, [NotNull] List<UserAttributeMapping> userAttributeMappings, CancellationToken cancellationToken)
        {
            // Passes each user with a non-blank identifier to the per-user overload. Because
            // HashSet.Add returns false for a known identifier, a user found in several queried
            // groups is created or updated only once. Every identifier seen is recorded for the
            // later lock run.
            await client.ForEachItemAsync(
                userQuery,
                static response => response.Value,
                async user =>
                {
                    var userIdentifier = await userIdentifierGetter(user).ToStringAsync();
                    if (!string.IsNullOrWhiteSpace(userIdentifier) && currentUserIdentifiers.Add(userIdentifier))
                    {
                        await HandleUserImportAsync(entraIdVerbindung, user, userIdentifier, userAttributeMappings);
                    }
                },
                cancellationToken: cancellationToken
            );
        }

        /// <summary>
        /// Creates or updates the person stored under this external identifier. Example:
        /// AccountEnabled true with DeletedDateTime null makes the user active, because comparing
        /// null with a date yields false. AccountEnabled null or false, or a deletion time before
        /// now, makes the user inactive. An inactive user with no stored person is skipped, so no
        /// person is created for it.
        /// </summary>
        private async Task HandleUserImportAsync(EntraIdVerbindung entraIdVerbindung, User user, string userIdentifier, [NotNull] List<UserAttributeMapping> userAttributeMappings)
        {
            var existing = await _personManager.GetPersonByExternalIdentifierAsync(userIdentifier);

            var active = user.AccountEnabled == true && !(user.DeletedDateTime < _timeProvider.GetUtcNow().UtcDateTime);

            bool createPerson;
            if (existing == null)
            {
                if (!active)
                {
                    // Wir müssen den Benutzer nicht anlegen, wenn er noch im Papierkorb ist
                    return;
                }

                createPerson = true;
                existing = new Person()
                {
                    ErstelltDatenquelle = Datenquelle.EntraId
                };
            }
            else
            {
                createPerson = false;
            }

            // ---------------------- dynamische Mapping‑Schleife ------------------------

            foreach (var m in userAttributeMappings)
            {
                // Mappings run in their configured order, so when two mappings target the same
                // field the later one wins.
                await MapSingleAttributeAsync(user, existing, m);
            }

            // Source and identifier are set after the mapping loop, so no mapping can overwrite
            // them; later runs look persons up by this identifier.
            existing.GeaendertDatenquelle = Datenquelle.EntraId;
            existing.ExternalSource = "EntraIdWorker";
            existing.ExternalIdentifier = userIdentifier;

            if (createPerson)
            {
                // New persons are added with the system principal. Locking and unlocking below
                // apply only to persons that existed before this call.
                await _personManager.AddAsync(existing, _apiEnvironment.GetSystemUserPrincipal());
            }
            else
            {
                // DetectChanges updates the entry state from the mapped values, so UpdateAsync is
                // skipped when no field changed.
                var updateEntity = _apiEnvironment.DbContext.Entry(existing);

                updateEntity.DetectChanges();
                if (updateEntity.State != EntityState.Unchanged)
                {
                    await _personManager.UpdateAsync(existing.Id, existing, false, _apiEnvironment.GetSystemUserPrincipal());
                }

                // Entsprechend dem Enabled-Parameter sperren oder entsperren
                if (!active && entraIdVerbindung.AutomaticallyLockInactiveUsers)
                {
                    // Locking and unlocking are switched separately. With both off, the account
                    // state only decides whether a missing person is created.
                    await LockPersonAsync(existing);
                }
                else if (active && entraIdVerbindung.AutomaticallyUnlockUsers)
                {
                    await UnlockPersonAsync(existing);
                }
            }
        }

        /// <summary>
        /// Ermittelt die Personen zu den Benutzern einer Gruppenabfrage und ordnet sie den angegebenen Zielgruppen zu.
        /// </summary>
        private async Task HandleGroupMembersAsync(GraphServiceClient client, Dictionary<long, HashSet<long>> groupUsers, UserCollectionResponse userQuery, Func<User, object?> userIdentifierGetter, HashSet<long> targetGroupIds, CancellationToken cancellationToken)
        {
            // Collects the ids of persons already stored for the members and then adds them to the
            // set of every id in targetGroupIds. Members without a stored person are ignored, and
            // this method never creates persons.
            HashSet<long> personIds = [];
            await client.ForEachItemAsync(
                userQuery,
                static response => response.Value,
                async groupMember =>
                {
                    var userIdentifier = await userIdentifierGetter(groupMember).ToStringAsync();
                    if (!string.IsNullOrWhiteSpace(userIdentifier))
                    {
                        // Die Person muss in der Tabelle sein.
                        var person = await _personManager.GetPersonByExternalIdentifierAsync(userIdentifier);
                        if (person != null)
                        {
                            personIds.Add(person.Id);
                        }
                    }
                },
                cancellationToken: cancellationToken
            );

            foreach (var groupId in targetGroupIds)
            {
                // Target ids without an entry in groupUsers are skipped, so only the target groups
                // prepared before step 6 receive persons.
                if (groupUsers.TryGetValue(groupId, out var ids))
                {
                    ids.UnionWith(personIds);
                }
            }
        }

        /// <summary>
        /// Sperrt eine Person, indem ihre Schließmedien gesperrt werden, sofern sie Schließmedien hat. Gibt es keine, wird sie gelöscht.
        /// </summary>
        /// <param name="person">Die zu sperrende Person.</param>
        private async Task LockPersonAsync(Person person)
        {
            var principal = _apiEnvironment.GetSystemUserPrincipal();

            // A person who has any medium, even a locked or unbooked one, is kept, and only the
            // booked, unlocked media are locked. Only a person without any media is deleted.
            bool hasIdents = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id).AnyAsync();
            if (hasIdents)
            {
                var idents = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id && s.Aufbuchung == true && s.Gesperrt != true).ToListAsync();

                foreach (var identmedium in idents)
                {
                    try
                    {
                        // A failure on one medium is logged with its number, and the loop goes on
                        // with the next medium.
                        await _identmediumSperrungWorker.SperrenAsync(identmedium, null, true, principal, true, true);
                    }
                    catch (Exception ex)
                    {
                        _apiEnvironment.Log.LogWarning(ex, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumKonnteNichtGesperrtWerden).Replace("{{lanbenex}}", identmedium.LanbeNex.ToString()));
                    }
                }
            }
            else
            {
                // The deletion is recorded with the action type AutoGeloescht and the system
                // principal.
                await _personManager.DeleteAsync(person, principal, AktionsTyp.AutoGeloescht, true);
            }
        }

        /// <summary>
        /// Entsperrt eine zuvor gesperrte Person, sofern sie Schließmedien hat.
        /// </summary>
        /// <param name="person">Die zu entsperrende Person.</param>
        private async Task UnlockPersonAsync(Person person)
        {
            var principal = _apiEnvironment.GetSystemUserPrincipal();

            // A person without media is left unchanged. Otherwise each booked, locked medium is
            // unlocked, and a failure is logged per medium without stopping the loop.
            bool hasIdents = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id).AnyAsync();
            if (hasIdents)
            {
                var idents = await _apiEnvironment.DbContext.Schliessmedien.Where(s => s.PersonId == person.Id && s.Aufbuchung == true && s.Gesperrt == true).ToListAsync();

                foreach (var identmedium in idents)
                {
                    try
                    {
                        await _identmediumSperrungWorker.EntsperrenAsync(identmedium, true, principal, true);
                    }
                    catch (Exception ex)
                    {
                        _apiEnvironment.Log.LogWarning(ex, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumKonnteNichtEntsperrtWerden).Replace("{{lanbenex}}", identmedium.LanbeNex.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Übernimmt einen Benutzerattributwert in die entsprechende Eigenschaft des Personendatensatzes.
        /// </summary>
        /// <param name="user">Der Benutzer, von dem die Attribute gelesen werden.</param>
        /// <param name="person">Der Personendatensatz, auf den der Wert synchronisiert wird.</param>
        /// <param name="attributeMapping">Eine Klasse mit der Getter-Methode für das Lesen des Attributs aus dem Benutzer und einer Setter-Methode zum Schreiben in den Personendatensatz.</param>
        private static async Task MapSingleAttributeAsync(User user, Person person, UserAttributeMapping attributeMapping)
        {
            // A mapping without a setter has no target field, so it neither sets nor clears
            // anything.
            if (attributeMapping.Setter == null)
            {
                return;
            }

            // Ersten Wert nehmen
            foreach (var getter in attributeMapping.Getter)
            {
                // Getters are tried in order, and the first usable value is written and ends the
                // method. If none qualifies, the setter receives null at the end, so a value
                // removed in Entra ID is cleared on the person as well.
                object? value = getter(user);

                // For the email field, a sequence of strings such as a list of addresses is cut
                // down to its first entry. Other fields receive the whole value for conversion.
                if (attributeMapping.TargetAttribute == PersonDTO.FeldId.Email)
                {
                    // Not mapping any array for e-mail
                    if (value is IEnumerable<string> emailEnumerable)
                    {
                        value = emailEnumerable.FirstOrDefault();
                    }
                }

                if (value != null)
                {
                    var mappedValue = await value.ToStringAsync(false);
                    if (mappedValue != null)
                    {
                        // An email candidate without "@" is rejected, and the next getter is
                        // tried. Example: with getters [mail, userPrincipalName], mail null and
                        // userPrincipalName "x@y", the field is set to "x@y".
                        if (attributeMapping.TargetAttribute != PersonDTO.FeldId.Email || mappedValue.Contains('@'))
                        {
                            await attributeMapping.Setter(person, mappedValue);
                            return;
                        }
                    }

                    // weitere Value-Getter-Möglichkeiten probieren
                }

                // weitere Getter-Möglichkeiten probieren
            }

            // Wert ist auf jeden Fall null
            await attributeMapping.Setter(person, null);
        }

        /// <summary>
        /// Behandelt den Import von Gruppen und deren Mitgliedsbenutzern basierend auf den angegebenen Parametern.
        /// Ermittelt anhand der Mitgliedschaften der Ziel-Gruppe die passenden Schließmedien der Personen gemäß Zuordnung
        /// zum anzubuchenden Ziel.
        /// </summary>
        /// <param name="groupId">Die ID der Gruppe, die importiert werden soll.</param>
        /// <param name="currentPersonIds">Die Menge der aktuellen Personen-IDs, die importiert werden.</param>
        /// <param name="currentUserIdentifiers">Die Menge der aktuellen Benutzer-Identifikatoren.</param>
        private async Task HandleGroupImportAsync(long groupId, HashSet<long> currentPersonIds, HashSet<string> currentUserIdentifiers)
        {
            // Alle nicht gesperrten und nicht defekten Identmedien der Personen ermitteln, die der Ziel-Gruppe zugeordnet werden sollen
            var currentIdentmediumIds = (await _apiEnvironment.DbContext.Schliessmedien
                .Where(im => im.PersonId != null && currentPersonIds.Contains(im.PersonId.Value) && im.Gesperrt == false && im.Defekt == false)
                .Select(im => im.Id)
                    .ToHashSetAsync());

            // Identmedien importierter Personen, die der Gruppe noch zugeordnet sind, aber nicht mehr dazugehören
            var allZpUIdentmediaOfCurrentGroup = await _apiEnvironment.DbContext.Personen
                .Where(p => p.ExternalIdentifier != null && currentUserIdentifiers.Contains(p.ExternalIdentifier))
                .Join(_apiEnvironment.DbContext.Schliessmedien, p => p.Id, im => im.PersonId.Value, (person, identmedium) => identmedium)
                .Join(_apiEnvironment.DbContext.Gruppenschliessungen
                        .Where(gs => gs.BerechtigungsgruppeId == groupId && gs.Berechtigungsart != BerechtigungsArtGruppenschliessung.KeineBerechtigung && !currentIdentmediumIds.Contains(gs.SchliessmediumId)),
                    im => im.Id, gs => gs.SchliessmediumId, (im, gs) => gs.SchliessmediumId)
                .Distinct()
                    .ToHashSetAsync();

            // Turns the two query results into one batch. Every usable medium of the group's
            // current persons is assigned with ZuordnungGruppeZp1. Every medium of a stored person
            // that still holds a non-empty assignment in this group but is not in the current set
            // gets KeineBerechtigung. Locked or defective media of current persons fall into the
            // second set when they are still assigned. Example: current media {1, 2} and a
            // still-assigned medium 3 give assignments for 1 and 2 and a revocation for 3.
            List<GruppenschliessungDTO> freischaltungen = new();
            freischaltungen.AddRange(currentIdentmediumIds.Select(identmediumId => new GruppenschliessungDTO
            {
                BerechtigungsgruppeId = groupId,
                SchliessmediumId = identmediumId,
                Berechtigungsart = BerechtigungsArtGruppenschliessung.ZuordnungGruppeZp1
            }));
            freischaltungen.AddRange(allZpUIdentmediaOfCurrentGroup.Select(identmediumId => new GruppenschliessungDTO
            {
                BerechtigungsgruppeId = groupId,
                SchliessmediumId = identmediumId,
                Berechtigungsart = BerechtigungsArtGruppenschliessung.KeineBerechtigung
            }));

            // With nothing to assign or revoke, the assignment worker is not called.
            if (freischaltungen.Count > 0)
            {
                // All changes for one group go to ZuordnenAsync in a single call with the system
                // principal and protocol writing on; the returned commands are then checked one by
                // one for processing errors.
                var zuordnungsbefehle = await _berechtigungenZuordnenWorker.ZuordnenAsync([], [], [], freischaltungen, [], _apiEnvironment.GetSystemUserPrincipal(), false, true, false, writeProtokoll: true, false);

                foreach (var zuordnungsbefehl in zuordnungsbefehle)
                {
                    // A failed command is logged with the medium's number and the group's name.
                    // The medium is looked up by its id, and the group through whichever of the
                    // two interfaces the command implements. Replace with a null value removes a
                    // placeholder whose lookup found nothing, and processing continues with the
                    // next command.
                    if (zuordnungsbefehl.FehlerVerarbeitung != null)
                    {
                        Schliessmedium? schließmedium = (zuordnungsbefehl as IIdentmediumBerechtigungDTO)?.SchliessmediumId is long identmediumId ? (await _schliessmedienManager.GetByIdAsync(identmediumId)) : null;
                        Berechtigungsgruppe? gruppe = zuordnungsbefehl is IBerechtigungsgruppenBerechtigungDTO idB ? await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync(idB.BerechtigungsgruppeId) : (zuordnungsbefehl is IOptionaleBerechtigungsgruppenBerechtigungDTO idBO && idBO.BerechtigungsgruppeId is long id ? await _apiEnvironment.DbContext.Berechtigungsgruppen.FindAsync(id) : null);

                        _apiEnvironment.Log.LogWarning(zuordnungsbefehl.FehlerVerarbeitung, _apiEnvironment.Loc.ValueForKey(L10n.Ldap.IdentmediumZuordnungFehlgeschlagen).Replace("{{Lanbenex}}", schließmedium?.WHSchliessmediumId.ToString())
                            .Replace("{{Name}}", gruppe?.Gruppenbezeichnung));
                    }
                }
            }
        }
    }
}
