/*
 * Holds the settings of one Entra ID connection: credentials, user and group filters, import
 * schedule, lock and unlock switches, and its user attribute and group mapping lists. Static
 * members attach the entity to shared infrastructure: a data manager resolved from the
 * IApiEnvironment, a Feldsteuerung object id, and a change-log hook. The hook handles only the two
 * mapping lists. It sorts old and new entries, compares them, and serializes both sides to JSON
 * when they differ. For group mappings it adds group names from the Berechtigungsgruppen manager
 * and display data from the Entra ID worker.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Azure.Identity;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblEntraIdVerbindung")]
public class EntraIdVerbindung
    : BaseDataFields, IHasDataManager<EntraIdVerbindung>, IEntraIdVerbindung,
        IHasAenderungSonderlocke<EntraIdVerbindung>, IHasFeldsteuerungObjektId<EntraIdVerbindung>, IHasBezeichnung
{
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("EntraIdVerbindung ")]
    public string Bezeichnung { get; set; } = "";

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }

    /// <summary>Wird in einem Intervall automatisch gestartet?</summary>
    [Column("active")]
    public bool Active { get; set; }

    [Column("user_import_active")]
    public bool UserImportActive { get; set; }

    [Column("group_import_active")]
    public bool GroupImportActive { get; set; }

    [Column("tenant_id")]
    [FeldMitKonstanteAnonymisieren("00000000-0000-0000-0000-000000000000")]
    public required string TenantId { get; set; }

    [Column("client_id")]
    [FeldMitKonstanteAnonymisieren("00000000-0000-0000-0000-000000000000")]
    public required string ClientId { get; set; }

    [Encrypted]
    [Column("client_secret")]
    [FeldAenderungAnonymisieren]
    [FeldAnonymisieren]
    public required string ClientSecret { get; set; }

    [Column("group_filter")]
    public string? GroupFilter { get; set; }

    [Column("import_users_without_group_filtering")]
    public bool ImportUsersWithoutGroupFiltering { get; set; }

    [Column("user_filter")]
    public string? UserFilter { get; set; }

    [Column("automatically_unlock_users")]
    public bool AutomaticallyUnlockUsers { get; set; }

    /// <summary>
    /// Defaults to the UTC time at which the object is constructed.
    /// </summary>
    [Column("import_interval_start")]
    public DateTime ImportIntervalStart { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// DataAnnotations validation accepts 60 to 2880 minutes, one hour to two days; the default of
    /// 60 sits at the lower bound.
    /// </summary>
    [Column("import_interval_minutes")]
    [Range(60, 2880)]
    public ushort ImportIntervalMinutes { get; set; } = 60;

    /// <summary>
    /// Defaults to the Azure public cloud authority defined by Azure.Identity.
    /// </summary>
    [Column("authority_host")]
    public Uri AuthorityHost { get; set; } = AzureAuthorityHosts.AzurePublicCloud;

    /// <summary>
    /// GroupMappingsFeldAenderungsprotokoll matches SourceGroups against
    /// EntraIdGroupDTO.IdentifierAttribute, and reuses old group details only when this value is
    /// the same on both entities.
    /// </summary>
    [Column("group_identifier_attribute")]
    public string GroupIdentifierAttribute { get; set; } = "Id";

    [Column("user_identifier_attribute")]
    public string UserIdentifierAttribute { get; set; } = "Id";

    [Column("import_users_from_groups")]
    public List<string> ImportUsersFromGroups { get; set; } = [];

    [Column("automatically_lock_inactive_users")]
    public bool AutomaticallyLockInactiveUsers { get; set; } = true;

    [Column("automatically_lock_removed_users")]
    public bool AutomaticallyLockRemovedUsers { get; set; } = true;

    public List<EntraIdUserAttributeMapping> UserAttributeMappings { get; set; } = [];
    public List<EntraIdGroupMapping> GroupMappings { get; set; } = [];
    /// <summary>
    /// Resolves IEntraIdVerbindungenManager from the environment and returns it as the generic base
    /// data manager.
    /// </summary>
    public static IBaseDataManager<EntraIdVerbindung> GetDataManager(IApiEnvironment apiEnvironment) =>
        apiEnvironment.ResolveService<IEntraIdVerbindungenManager>();

    public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId() =>
        FeldsteuerungDTO.FeldsteuerungObjektId.EntraIdVerbindung;

    /// <summary>
    /// Change-log hook for a single property name: the two mapping lists get a custom comparison
    /// whose null result means unchanged, and every other property yields NoResult.
    /// </summary>
    public static async Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(
        IApiEnvironment apiEnvironment,
        EntraIdVerbindung alteEntity,
        EntraIdVerbindung neueEntity,
        string propertyName
        ) =>
        propertyName switch
        {
            nameof(UserAttributeMappings) =>
                await UserAttributeMappingsFeldAenderungsprotokoll(alteEntity, neueEntity),
            nameof(GroupMappings) => await GroupMappingsFeldAenderungsprotokoll(apiEnvironment, alteEntity,
                neueEntity)!,
            _ => OptionalResult.NoResult<FeldAenderungsprotokoll>()
        };

    private static Task<FeldAenderungsprotokoll?> UserAttributeMappingsFeldAenderungsprotokoll(
        EntraIdVerbindung alt,
        EntraIdVerbindung neu)
    {
        // The projection drops Id and the connection, so only target and sources are compared and
        // serialized.
        var selektor = (EntraIdUserAttributeMapping uam) => new { uam.TargetAttribute, uam.SourceAttributes };

        // Sorting by TargetAttribute then Id makes the result independent of list order.
        // SourceAttributes are compared with SequenceEqual, so reordering counts as a change, e.g.
        // ["mail","upn"] versus ["upn","mail"].
        var alterWert = alt.UserAttributeMappings.OrderBy(uam => uam.TargetAttribute).ThenBy(uam => uam.Id)
            .Select(selektor).ToList();
        var neuerWert = neu.UserAttributeMappings.OrderBy(uam => uam.TargetAttribute).ThenBy(uam => uam.Id)
            .Select(selektor).ToList();

        // Counts are checked first because Zip stops at the shorter list and would otherwise miss
        // added or removed mappings.
        if (alterWert.Count == neuerWert.Count &&
            alterWert.Zip(neuerWert).All(t => t.Item1.TargetAttribute == t.Item2.TargetAttribute &&
                                              t.Item1.SourceAttributes.SequenceEqual(t.Item2.SourceAttributes))
           )
            return Task.FromResult<FeldAenderungsprotokoll?>(null);

        // Both complete sorted lists are logged, not only the differing entries.
        return Task.FromResult<FeldAenderungsprotokoll?>(new FeldAenderungsprotokoll
        {
            FeldBezeichnung = nameof(UserAttributeMappings),
            WertAlt = System.Text.Json.JsonSerializer.Serialize(alterWert),
            WertNeu = System.Text.Json.JsonSerializer.Serialize(neuerWert),
        });
    }

    private static async Task<FeldAenderungsprotokoll?> GroupMappingsFeldAenderungsprotokoll(
        IApiEnvironment apiEnvironment,
        EntraIdVerbindung alt,
        EntraIdVerbindung neu)
    {
        // Builds the logged form of one mapping: the target group's Bezeichnung looked up by id,
        // IncludeSubGroups, and each source value with DisplayName and Id. These are null when
        // groupDetails is null or no entry's IdentifierAttribute equals the value.
        var selektor = async
            (
            IBerechtigungsgruppenManager berechtigungsgruppenManager,
            IReadOnlyCollection<EntraIdGroupDTO>? groupDetails,
            EntraIdGroupMapping gm
            ) =>
        {
            var targetGroupName =
                await berechtigungsgruppenManager.GetBezeichnungForIdAsync(gm.TargetGroupId);
            return new
            {
                TargetGroup = targetGroupName,
                SourceGroups = gm.SourceGroups.Select(sg =>
                {
                    var groupDetail = groupDetails?.FirstOrDefault(g => g.IdentifierAttribute == sg);
                    return new
                    {
                        Value = sg,
                        DisplayText = groupDetail?.DisplayName,
                        TechnicalKey = groupDetail?.Id,
                    };
                }),
                gm.IncludeSubGroups
            };
        };

        // Same ordering as for user attribute mappings, by TargetGroupId then Id, so list order
        // alone never produces a log entry.
        var alterWert = alt.GroupMappings.OrderBy(uam => uam.TargetGroupId).ThenBy(uam => uam.Id).ToList();
        var neuerWert = neu.GroupMappings.OrderBy(uam => uam.TargetGroupId).ThenBy(uam => uam.Id).ToList();

        // The comparison uses only stored ids and flags, so unchanged lists return before any
        // service is resolved or Entra ID is queried.
        if (alterWert.Count == neuerWert.Count &&
            alterWert.Zip(neuerWert).All(t => t.Item1.TargetGroupId == t.Item2.TargetGroupId &&
                                              t.Item1.SourceGroups.SequenceEqual(t.Item2.SourceGroups) &&
                                              t.Item1.IncludeSubGroups == t.Item2.IncludeSubGroups)
           )
            return null;

        var berechtigungsgruppenManager = apiEnvironment.ResolveService<IBerechtigungsgruppenManager>();
        var entraIdWorker = apiEnvironment.ResolveService<IEntraIdWorker>();

        // Details are fetched only for a side that has mappings; an empty side serializes as an
        // empty list without a worker call.
        var groupDetailsAlt =
            alterWert.Count <= 0 ? null : await entraIdWorker.GetGroupsAsync(alt);
        // The new side reuses the old details when GroupIdentifierAttribute is unchanged and old
        // details exist, otherwise it queries with the new entity. Example: old has 2 mappings,
        // new has 3, both use "Id", giving one GetGroupsAsync call.
        var groupDetailsNeu = neuerWert.Count <= 0
            ? null
            : alt.GroupIdentifierAttribute == neu.GroupIdentifierAttribute && groupDetailsAlt is not null
                ? groupDetailsAlt
                : await entraIdWorker.GetGroupsAsync(neu);

        // SelectAwait awaits the selector one mapping at a time, so the Bezeichnung lookups run
        // sequentially in sorted order, one per mapping on each side.
        return new FeldAenderungsprotokoll
        {
            FeldBezeichnung = nameof(GroupMappings),
            WertAlt = System.Text.Json.JsonSerializer
                .Serialize(await alterWert
                    .ToAsyncEnumerable().SelectAwait(async (groupMapping, _) =>
                        await selektor(berechtigungsgruppenManager, groupDetailsAlt, groupMapping)).ToListAsync()
                ),
            WertNeu = System.Text.Json.JsonSerializer
                .Serialize(await neuerWert
                    .ToAsyncEnumerable().SelectAwait(async (groupMapping, _) =>
                        await selektor(berechtigungsgruppenManager, groupDetailsNeu, groupMapping)).ToListAsync()
                ),
        };
    }
}
