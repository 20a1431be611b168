/*
 * Stores one LDAP connection's settings (host, port, encryption, bind account, search base, object
 * classes, identifier attributes, import switches and interval) as a row of tblLdapVerbindung,
 * with user-attribute mappings and group mappings held as child lists. The static members connect
 * the entity to the generic data layer: they resolve its data manager, name its field-control
 * object id, and provide a per-property change-log hook. That hook handles only the two mapping
 * lists. Each list is sorted on both sides, compared, and serialized to JSON only when it differs.
 * Logging the group mappings also looks up group names and LDAP group details through resolved
 * services.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.DbColumnEncryption.Attribute;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblLdapVerbindung")]
public class LdapVerbindung : BaseDataFields, IHasDataManager<LdapVerbindung>, ILdapVerbindung, IHasFeldsteuerungObjektId<LdapVerbindung>
{
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("LdapVerbindung ")]
    public string Bezeichnung { get; set; }
    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string Beschreibung { get; set; }
    [Column("active")]
    public bool Active { get; set; }
    [Column("user_import_active")]
    public bool UserImportActive { get; set; }
    [Column("group_import_active")]
    public bool GroupImportActive { get; set; }
    [Column("import_interval_start")]
    public DateTime ImportIntervalStart { get; set; } = DateTime.UtcNow;
    [Column("import_interval_minutes")]
    [Range(60, 2880)]
    public ushort ImportIntervalMinutes { get; set; } = 60;
    [Column("host")]
    public required string Host { get; set; }
    [Column("port")]
    public required int Port { get; set; }
    [Column("verschluesselung")]
    public LdapVerschluesselung Verschluesselung { get; set; } = LdapVerschluesselung.SecureSocketLayer;
    [Column("user_dn")]
    [FeldMitKonstanteAnonymisieren("cn=user,dc=example,dc=com")]
    public string UserDn { get; set; }
    [Encrypted]
    [Column("password")]
    [FeldAenderungAnonymisieren]
    [FeldAnonymisieren]
    public string Password { get; set; }
    [Column("base_dn")]
    [FeldMitKonstanteAnonymisieren("dc=example,dc=com")]
    public required string BaseDn { get; set; }
    [Column("group_object_class")]
    public string GroupObjectClass { get; set; } = "group";
    [Column("user_object_class")]
    public string UserObjectClass { get; set; } = "user";
    [Column("group_identifier_attribute")]
    public string GroupIdentifierAttribute { get; set; } = "objectGUID";
    [Column("user_identifier_attribute")]
    public string UserIdentifierAttribute { get; set; } = "objectGUID";
    [Column("member_attribute")]
    public string MemberAttribute { get; set; } = "member";
    [Column("user_filter")]
    public string UserFilter { get; set; }
    [Column("automatically_lock_inactive_users")]
    public bool AutomaticallyLockInactiveUsers { get; set; } = true;
    [Column("automatically_unlock_users")]
    public bool AutomaticallyUnlockUsers { get; set; }
    [Column("automatically_lock_removed_users")]
    public bool AutomaticallyLockRemovedUsers { get; set; } = true;

    /// <summary>
    /// Neither mapping list carries a Column attribute, and changes to them are logged through
    /// GetFeldAenderungsprotokollAsync rather than field by field.
    /// </summary>
    public List<LdapUserAttributeMapping> UserAttributeMappings { get; set; } = new();
    public List<LdapGroupMapping> GroupMappings { get; set; } = new();
    
    public static IBaseDataManager<LdapVerbindung> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<ILdapVerbindungenManager>();
    }

    public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungDTO.FeldsteuerungObjektId.LdapVerbindung;
    }

    public static async Task<OptionalResult<FeldAenderungsprotokoll?>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, LdapVerbindung alteEntity, LdapVerbindung neueEntity, string propertyName)
    {
        // Any other property name yields NoResult, which is distinct from a null protocol; a null
        // protocol is what the two helpers return when the lists are equal.
        return propertyName switch
        {
            nameof(UserAttributeMappings) => await UserAttributeMappingsFeldAenderungsprotokoll(alteEntity, neueEntity),
            nameof(GroupMappings) => await GroupMappingsFeldAenderungsprotokoll(apiEnvironment, alteEntity, neueEntity),
            _ => OptionalResult.NoResult<FeldAenderungsprotokoll?>()
        };
    }

    private static Task<FeldAenderungsprotokoll?> UserAttributeMappingsFeldAenderungsprotokoll(LdapVerbindung alt, LdapVerbindung neu)
    {
        // Sorting by TargetAttribute then Id makes the comparison ignore list order, and the
        // projection leaves Id out of the log. For example, old [mail, cn] and new [cn, mail] both
        // sort to [cn, mail] and count as unchanged.
        var alterWert = alt.UserAttributeMappings.OrderBy(uam => uam.TargetAttribute)
            .ThenBy(uam => uam.Id)
            .Select(uam => new { uam.TargetAttribute, uam.SourceAttributes }).ToList();
        var neuerWert = neu.UserAttributeMappings.OrderBy(uam => uam.TargetAttribute)
            .ThenBy(uam => uam.Id)
            .Select(uam => new { uam.TargetAttribute, uam.SourceAttributes }).ToList();

        // The Count check is needed because Zip stops at the shorter list, so a trailing extra
        // mapping would otherwise pass as equal. SequenceEqual is order-sensitive, so reordering
        // the SourceAttributes of one mapping does count as a change.
        if (alterWert.Count == neuerWert.Count && alterWert.Zip(neuerWert).All(t =>
                t.Item1.TargetAttribute == t.Item2.TargetAttribute && t.Item1.SourceAttributes.SequenceEqual(t.Item2.SourceAttributes)))
        {
            return Task.FromResult((FeldAenderungsprotokoll?)null);
        }

        return Task.FromResult(new FeldAenderungsprotokoll
        {
            FeldBezeichnung = nameof(UserAttributeMappings),
            WertAlt = JsonSerializer.Serialize(alterWert),
            WertNeu = JsonSerializer.Serialize(neuerWert)
        });
    }

    private static async Task<FeldAenderungsprotokoll?> GroupMappingsFeldAenderungsprotokoll(IApiEnvironment apiEnvironment, LdapVerbindung alt, LdapVerbindung neu)
    {
        // Builds the logged form of one mapping. The target group's Bezeichnung is looked up by
        // id, and each source identifier gets Cn and Dn from the LDAP group whose
        // IdentifierAttribute matches it. When no details were fetched or nothing matches, Cn and
        // Dn stay null.
        var selektor = async (IBerechtigungsgruppenManager d, IReadOnlyCollection<LdapGroupDTO>? groupDetails, LdapGroupMapping gm) =>
        {
            string groupBezeichnung = await d.GetBezeichnungForIdAsync(gm.TargetGroupId);
            return new
            {
                TargetGroupBezeichnung = groupBezeichnung,
                SourceGroups = gm.SourceGroups.Select(sg =>
                {
                    LdapGroupDTO? group = groupDetails?.FirstOrDefault(g => g.IdentifierAttribute == sg);
                    return new { Identifier = sg, Cn = group?.Cn, Dn = group?.Dn };
                }),
                gm.IncludeSubGroups
            };
        };
        List<LdapGroupMapping> alterWert = alt.GroupMappings.OrderBy(uam => uam.TargetGroupId)
            .ThenBy(uam => uam.Id)
            .ToList();
        List<LdapGroupMapping> neuerWert = neu.GroupMappings.OrderBy(uam => uam.TargetGroupId)
            .ThenBy(uam => uam.Id)
            .ToList();

        // The equality test adds IncludeSubGroups to the user-mapping rule, and it returns before
        // any service is resolved, so unchanged mappings cause no lookups.
        if (alterWert.Count == neuerWert.Count && alterWert.Zip(neuerWert).All(t =>
                t.Item1.TargetGroupId == t.Item2.TargetGroupId && t.Item1.SourceGroups.SequenceEqual(t.Item2.SourceGroups)
                && t.Item1.IncludeSubGroups == t.Item2.IncludeSubGroups))
        {
            return null;
        }
        
        IBerechtigungsgruppenManager berechtigungsgruppenManager = apiEnvironment.ResolveService<IBerechtigungsgruppenManager>();
        ILdapWorker ldapWorker = apiEnvironment.ResolveService<ILdapWorker>(); 
        // Groups are fetched only for a side that has mappings. The new side reuses the old
        // details when they exist and GroupIdentifierAttribute is unchanged, because source groups
        // are matched on that attribute. For example, with two old and zero new mappings, one
        // query runs and detailsNeu stays null.
        List<LdapGroupDTO>? detailsAlt = alterWert.Count > 0 ? await ldapWorker.GetGroupsAsync(alt, null) : null;
        List<LdapGroupDTO>? detailsNeu = neuerWert.Count > 0 ? (detailsAlt!=null && alt.GroupIdentifierAttribute==neu.GroupIdentifierAttribute ? detailsAlt : await ldapWorker.GetGroupsAsync(neu, null)) : null;
        return new FeldAenderungsprotokoll
        {
            FeldBezeichnung = nameof(GroupMappings),
            WertAlt = JsonSerializer.Serialize(await alterWert.ToAsyncEnumerable().SelectAwait(async (groupMapping, ct) => await selektor(berechtigungsgruppenManager, detailsAlt,
                groupMapping)).ToListAsync()),
            WertNeu = JsonSerializer.Serialize(await neuerWert.ToAsyncEnumerable().SelectAwait(async (groupMapping, ct) => await selektor(berechtigungsgruppenManager, detailsNeu,
                groupMapping)).ToListAsync())
        };
    }
}
