/*
 * Static helpers over the Novell LDAP client library: base-scope reads that expect exactly one
 * entry, search filter escaping and chaining, readable names for attribute syntax OIDs, and
 * flattening an object class with its superiors into attribute DTOs. The accessors read attribute
 * values from an LdapEntry by name, and the stringified variant falls back to the entry DN. Large
 * multi-valued attributes may come back as ranged subtypes such as member;range=0-1499.
 * EnumerateAttributesAsync and GetOptionallyPagedAttributeAsync detect these with
 * TryGetRangeExtension and hand them to CompleteLoadingOfPagedAttributeAsync. It re-reads the
 * entry page by page through GetPagedAttributeAsync until a range ends in *, or a page is missing
 * or empty.
 */
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using Novell.Directory.Ldap;
using Novell.Directory.Ldap.Utilclass;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.RegularExpressions;

namespace blueControlAPI.Helper;

internal static partial class LdapHelper
{
    #region Constants

    /// <summary>
    /// Each value is the last OID component after AdSyntaxesPrefix, so TryResolvePrefixed turns the
    /// OID AdSyntaxesPrefix + "906" into LargeInteger by parsing the remaining "906".
    /// </summary>
    public enum AdSyntaxes : ushort
    {
        // ReSharper disable InconsistentNaming
        ObjectDnBinary = 903,
        ObjectDnString = 904,
        StringTeletext = 905,
        LargeInteger = 906,
        StringNtSecDesc = 907,
        ObjectOrName = 1221,
        StringCase = 1362,
        // ReSharper restore InconsistentNaming
    }

    /// <summary>
    /// Values are parsed from the component after Rfc2252SyntaxPrefix, so their declaration order
    /// does not matter (LdapSyntaxDescription = 54 sits between Jpeg and
    /// MasterAndShadowAccessPoints); for example, Rfc2252SyntaxPrefix + "15" resolves to
    /// DirectoryString.
    /// </summary>
    public enum Rfc2252Syntaxes : byte
    {
        // From https://datatracker.ietf.org/doc/html/rfc2252#section-6
        // Slightly adjusted, as .NET does not allow for hyphens in names

        AciItem = 1,
        AccessPoint = 2,
        AttributeTypeDescription = 3,
        Audio = 4,
        Binary = 5,
        BitString = 6,
        Boolean = 7,
        Certificate = 8,
        CertificateList = 9,
        CertificatePair = 10,
        CountryString = 11,
        Dn = 12,
        DataQualitySyntax = 13,
        DeliveryMethod = 14,
        DirectoryString = 15,
        DitContentRuleDescription = 16,
        DitStructureRuleDescription = 17,
        DlSubmitPermission = 18,
        DsaQualitySyntax = 19,
        DseType = 20,
        EnhancedGuide = 21,
        FacsimileTelephoneNumber = 22,
        Fax = 23,
        GeneralizedTime = 24,
        Guide = 25,
        Ia5String = 26,
        Integer = 27,
        Jpeg = 28,
        LdapSyntaxDescription = 54,
        LdapSchemaDefinition = 56,
        LdapSchemaDescription = 57,
        MasterAndShadowAccessPoints = 29,
        MatchingRuleDescription = 30,
        MatchingRuleUseDescription = 31,
        MailPreference = 32,
        MhsOrAddress = 33,
        ModifyRights = 55,
        NameAndOptionalUid = 34,
        NameFormDescription = 35,
        NumericString = 36,
        ObjectClassDescription = 37,
        OctetString = 40,
        Oid = 38,
        OtherMailbox = 39,
        PostalAddress = 41,
        ProtocolInformation = 42,
        PresentationAddress = 43,
        PrintableString = 44,
        SubstringAssertion = 58,
        SubtreeSpecification = 45,
        SupplierInformation = 46,
        SupplierOrConsumer = 47,
        SupplierAndConsumer = 48,
        SupportedAlgorithm = 49,
        TelephoneNumber = 50,
        TeletexTerminalIdentifier = 51,
        TelexNumber = 52,
        UtcTime = 53,
    }

    /// <summary>
    /// The group names used by AttributeRange; TryGetRangeExtension reads the captured bounds
    /// through these names.
    /// </summary>
    private const string LowGroup = "low";
    private const string HighGroup = "high";
    /// <summary>
    /// Open-ended upper bound of a range, compared against the high group and written into
    /// requested range subtypes.
    /// </summary>
    private const string Asterisk = "*";

    public const string UserObjectClass = "user";
    public const string GroupObjectClass = "group";
    public const string CommonNameAttribute = "cn";
    public const string ObjectClassAttribute = "objectClass";
    public const string MemberAttribute = "member";
    public const string ObjectGuidAttribute = "objectGUID";
    public const string MsDsConsistencyGuidAttribute = "mS-DS-ConsistencyGuid";
    public const string ObjectSidAttribute = "objectSid";
    public const string UserAccountControlAttribute = "userAccountControl";
    public const string AccountExpiresAttribute = "accountExpires";
    public const string BadPasswordTimeAttribute = "badPasswordTime";
    public const string LastLogoffAttribute = "lastLogoff";
    public const string LastLogonAttribute = "lastLogon";
    public const string LockoutTimeAttribute = "lockoutTime";
    public const string PwdLastSetAttribute = "pwdLastSet";

    /// <summary>
    /// Stripped by TryResolvePrefixed before the remainder is parsed into Rfc2252Syntaxes.
    /// </summary>
    public const string Rfc2252SyntaxPrefix = "1.3.6.1.4.1.1466.115.121.1.";
    /// <summary>
    /// Stripped by TryResolvePrefixed before the remainder is parsed into AdSyntaxes.
    /// </summary>
    public const string AdSyntaxesPrefix = "1.2.840.113556.1.4.";

    #endregion

    #region Regex

    /// <summary>
    /// Matches a whitespace character only at the very start or the very end of the input, plus
    /// every NUL, parenthesis, asterisk and backslash anywhere; inner whitespace is left alone.
    /// </summary>
    [GeneratedRegex(@"\A\s|[\0()*\\]|\s\z")]
    public static partial Regex Rfc2254SearchFilterSpecialCharacters();

    // Range=0-1499
    // Range=0-*
    [GeneratedRegex(@"range=(?<low>[0-9]+)-(?<high>[0-9]+|\*)")]
    public static partial Regex AttributeRange();

    #endregion

    #region Connection

    /// <summary>
    /// Requires exactly one result: no entry yields null, and a second entry throws, so callers can
    /// treat a non-null result as the entry at dn itself.
    /// </summary>
    public static async Task<LdapEntry?> ReadAsync(this ILdapConnection connection, string dn, string filter, string[]? attrs, LdapSearchConstraints? cons)
    {
        // Base scope limits the search to the object named by dn, so filter only decides whether
        // that single object matches.
        ILdapSearchResults ldapSearchResults = await connection.SearchAsync(dn, LdapConnection.ScopeBase, filter, attrs, false, cons);
        await using IAsyncEnumerator<LdapEntry> enumerator = ldapSearchResults.GetAsyncEnumerator();
        // 1st entry should exist; otherwise no search result at all
        if (!await enumerator.MoveNextAsync())
        {
            // Covers both a non-matching filter and a search that produced no entries.
            return null;
        }

        // second entry, should reach EOF immediately
        LdapEntry singleEntry = enumerator.Current;
        // Reading ahead once is enough to detect ambiguity without draining the rest of the
        // results.
        if (await enumerator.MoveNextAsync())
        {
            throw new LdapLocalException("READ_MULTIPLE", LdapException.AmbiguousResponse); // 101
        }

        return singleEntry;
    }

    /// <summary>
    /// Each matched character becomes a backslash plus its lowercase hex code, for example "a*(b)"
    /// becomes "a\2a\28b\29" and " x" becomes "\20x".
    /// </summary>
    public static string EscapeForSearchFilter(string input)
    {
        // see https://learn.microsoft.com/en-us/windows/win32/adsi/search-filter-syntax#special-characters.
        return Rfc2254SearchFilterSpecialCharacters()
            .Replace(input, (match) => $@"\{(ushort)match.ValueSpan[0]:x2}");
    }

    /// <summary>
    /// Prefers a syntax found in the caller's schema dictionary, keyed by syntax OID, and uses its
    /// description or, if that is null, its id; unknown OIDs fall back to the well-known enum
    /// resolution below.
    /// </summary>
    public static string GetSyntaxSchema(Dictionary<string, LdapSyntaxSchema> syntaxSchemas, string syntaxString)
    {
        if (!syntaxSchemas.TryGetValue(syntaxString, out LdapSyntaxSchema? syntaxSchema))
        {
            return GetSyntaxSchema(syntaxString);
        }

        return syntaxSchema.Description ?? syntaxSchema.Id;
    }

    /// <summary>
    /// Resolves a well-known attribute syntax from an OID without parsing the schema file.
    ///
    /// See:
    /// - https://datatracker.ietf.org/doc/html/rfc2252#section-6 (RFC 2252 Attribute Syntaxes)
    /// - https://learn.microsoft.com/de-de/windows/win32/adschema/syntaxes (AD Schema Attribute Syntax (Attribute-Syntax, attributeSyntax) (Microsoft-specific))
    /// </summary>
    /// <param name="syntaxString">a dot-delimited OID</param>
    /// <returns>a human-readable string of the syntax, or the OID if not well-known</returns>
    private static string GetSyntaxSchema(string syntaxString)
    {
        // The RFC 2252 prefix is tried first and the AD prefix second; an OID matching neither
        // comes back unchanged.
        return TryResolvePrefixed(Rfc2252SyntaxPrefix, syntaxString, out Rfc2252Syntaxes rfc2252Value)
            ? rfc2252Value.GetName()
            : TryResolvePrefixed(AdSyntaxesPrefix, syntaxString, out AdSyntaxes adValue)
                ? adValue.GetName()
                : syntaxString;
    }

    /// <summary>
    /// Matches enumerations based on an OID prefix, (not only for RFC 2252 Attribute Syntaxes)
    /// </summary>
    public static bool TryResolvePrefixed<T>(string prefix, string? prefixedValue, out T value)
        where T : struct, Enum
    {
        // Null or empty input never matches, and value is reset to default so callers cannot see a
        // partial parse.
        if (string.IsNullOrEmpty(prefixedValue))
        {
            value = default;
            return false;
        }

        // Ordinal prefix check, then Enum.TryParse on the remainder, which accepts a numeric
        // string as well as a member name in any case; IsDefined rejects numbers with no declared
        // member, so Rfc2252SyntaxPrefix + "99" fails.
        if (prefixedValue.StartsWith(prefix, StringComparison.Ordinal)
            && Enum.TryParse(prefixedValue.AsSpan(prefix.Length), ignoreCase: true, out value)
            && Enum.IsDefined(value))
        {
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>
    /// Recursively merges an object class with its superior classes; the first set collects
    /// superior class names reached through the chain, while the other two collect optional and
    /// required attribute names, all compared case-insensitively.
    /// </summary>
    public static (IEnumerable<string> AllAttributes, IEnumerable<string> OptionalAttributes, IEnumerable<string> RequiredAttributes) GetAllAttributesForObjectClass(this LdapSchema ldapSchema, string className)
    {
        LdapObjectClassSchema? ocs = ldapSchema.GetObjectClassSchema(className);
        // An object class missing from the schema contributes nothing, which also ends the
        // recursion for an unknown superior.
        if (ocs is null)
        {
            // Unknown objectclass
            return ([], [], []);
        }

        // Copying the schema lists into new sets keeps the UnionWith calls below from touching the
        // schema object's own arrays.
        HashSet<string>
            all = new(StringComparer.OrdinalIgnoreCase),
            optional = (ocs.OptionalAttributes ?? []).ToHashSet(StringComparer.OrdinalIgnoreCase),
            required = (ocs.RequiredAttributes ?? []).ToHashSet(StringComparer.OrdinalIgnoreCase);

        if (ocs.Superiors is not null)
        {
            foreach (string superior in ocs.Superiors)
            {
                // A class listing itself as superior would otherwise recurse without end.
                if (StringComparer.OrdinalIgnoreCase.Equals(superior, className))
                {
                    continue;
                }

                // Add returns false for a superior already listed at this level, so each distinct
                // superior is expanded once per call.
                if (all.Add(superior))
                {
                    (IEnumerable<string> nextAll, IEnumerable<string> nextOptional, IEnumerable<string> nextRequired) = GetAllAttributesForObjectClass(ldapSchema, superior);
                    all.UnionWith(nextAll);
                    optional.UnionWith(nextOptional);
                    required.UnionWith(nextRequired);
                }
            }
        }

        // A class without superiors returns an empty first set together with its own optional and
        // required attributes.
        return (all, optional, required);
    }

    /// <summary>
    /// Builds one DTO per attribute name, sorted case-insensitively; every name must exist in
    /// attributeSchemas, or the indexer throws KeyNotFoundException.
    /// </summary>
    public static IEnumerable<LdapAttributeDTO> AttributeNamesToDtos(IReadOnlyDictionary<string, LdapAttributeDTO> attributeSchemas, IEnumerable<string> optionalAttributes, IEnumerable<string> requiredAttributes)
    {
        // Required attributes are added first, so they take precedence over optional ones
        SortedDictionary<string, LdapAttributeDTO> mergedAttributes = new(StringComparer.OrdinalIgnoreCase);
        foreach (string requiredAttribute in requiredAttributes)
        {
            // The with expression gives a copy with Required set, so the shared schema DTOs keep
            // their own flag.
            mergedAttributes.TryAdd(requiredAttribute, attributeSchemas[requiredAttribute] with { Required = true });
        }

        // TryAdd leaves an existing key in place, so a name such as cn listed both as required and
        // optional stays Required = true.
        foreach (string optionalAttribute in optionalAttributes)
        {
            mergedAttributes.TryAdd(optionalAttribute, attributeSchemas[optionalAttribute] with { Required = false });
        }

        // Values come out in the dictionary's key order, which is name order ignoring case.
        return mergedAttributes.Values;
    }

    #endregion

    #region Get Attributes

    /// <summary>
    /// Tries to get <see cref="LdapAttribute"/> contained in <see cref="LdapEntry"/> based on their name.
    /// </summary>
    /// <param name="entry">the <see cref="LdapEntry"/> to look into</param>
    /// <param name="attributeName">the <see cref="LdapAttribute.Name"/> of the <see cref="LdapAttribute"/></param>
    /// <param name="attribute">the found <see cref="LdapAttribute"/> or null</param>
    /// <returns>whether the attribute could be found</returns>
    public static bool TryGetAttribute([NotNullWhen(true)] this LdapEntry? entry, string attributeName, [NotNullWhen(true)] out LdapAttribute? attribute)
    {
        // A null entry is treated like a missing attribute, which lets callers chain this after
        // ReadAsync without a separate null check.
        if (entry is not null && entry.GetAttributeSet().TryGetValue(attributeName, out attribute))
        {
            return true;
        }

        attribute = null;
        return false;
    }

    /// <summary>
    /// Returns the first stringified value, or null when the attribute is absent or has no values.
    /// </summary>
    public static string? GetFirstStringifiedAttributeValueOrDefault(this LdapEntry entry, LdapSchema? ldapSchema, string attributeName)
    {
        // The count check matters because the stringified list can be empty even when the
        // attribute exists.
        if (entry.TryGetStringifiedAttributeValues(ldapSchema, attributeName, out IReadOnlyList<string>? attributeValues) && attributeValues is { Count: >= 1 })
        {
            return attributeValues[0];
        }

        return null;
    }

    /// <summary>
    /// Stringification is delegated to LdapAttributeValueHelper with the optional schema; a missing
    /// attribute named like the Dn property in any case ("dn", "DN") is answered with the entry's
    /// DN.
    /// </summary>
    public static bool TryGetStringifiedAttributeValues([NotNullWhen(true)] this LdapEntry? entry, LdapSchema? ldapSchema, string attributeName, [NotNullWhen(true)] out IReadOnlyList<string>? attributeValues)
    {
        if (entry is not null)
        {
            if (entry.GetAttributeSet().TryGetValue(attributeName, out LdapAttribute? attribute))
            {
                attributeValues = LdapAttributeValueHelper.GetStringifiedValues(ldapSchema, attribute);
                return true;
            }

            // Only used when no real attribute of that name exists, so a returned attribute always
            // wins over the DN.
            if (nameof(entry.Dn).Equals(attributeName, StringComparison.OrdinalIgnoreCase) && entry.Dn is { } theDn)
            {
                attributeValues = [theDn];
                return true;
            }
        }

        attributeValues = null;
        return false;
    }

    /// <summary>
    /// Succeeds only when the attribute exists and has at least one string value; otherwise
    /// stringValues is an empty view, never null.
    /// </summary>
    public static bool TryGetAttributeStringValues([NotNullWhen(true)] this LdapEntry? entry, string attributeName, out ByteArrayAsUtf8StringView stringValues)
    {
        if (TryGetAttribute(entry, attributeName, out LdapAttribute? attribute)
            && attribute is not null
            && attribute.StringValues is { } allStringValues
            && allStringValues.Count > 0)
        {
            stringValues = allStringValues;
            return true;
        }

        // An empty view rather than default keeps callers that ignore the return value safe to
        // enumerate.
        stringValues = new([]);
        return false;
    }

    /// <summary>
    /// Same contract as TryGetAttributeStringValues, applied to raw byte values.
    /// </summary>
    public static bool TryGetAttributeByteValues([NotNullWhen(true)] this LdapEntry? entry, string attributeName, out ByteArrayView byteValues)
    {
        if (TryGetAttribute(entry, attributeName, out LdapAttribute? attribute)
            && attribute is not null
            && attribute.ByteValues is { } allByteValues
            && allByteValues.Count > 0)
        {
            byteValues = allByteValues;
            return true;
        }

        byteValues = new([]);
        return false;
    }

    /// <summary>
    /// Scans the attribute's subtypes and parses the first that matches AttributeRange;
    /// "range=0-1499" gives (0, 1499) and "range=1500-*" gives (1500, null), where null End marks
    /// the last page.
    /// </summary>
    public static bool TryGetRangeExtension(this LdapAttribute attribute, out (int Start, int? End) range)
    {
        string[]? subtypes = attribute.GetSubtypes();
        if (subtypes is not null)
        {
            Regex rangeRegex = AttributeRange();
            foreach (string subtype in subtypes)
            {
                Match match = rangeRegex.Match(subtype);
                if (match?.Success == true)
                {
                    // The regex allows only digits here, but a value beyond int range still makes
                    // int.Parse throw OverflowException.
                    int start = int.Parse(match.Groups[LowGroup].ValueSpan, NumberStyles.Integer, CultureInfo.InvariantCulture);
                    int? end = match.Groups[HighGroup].ValueSpan.Equals(Asterisk, StringComparison.Ordinal)
                        ? null
                        : int.Parse(match.Groups[HighGroup].ValueSpan, NumberStyles.Integer, CultureInfo.InvariantCulture);
                    range = (start, end);
                    return true;
                }
            }
        }

        range = default;
        return false;
    }

    #endregion

    #region Paged LDAP Results

    /// <summary>
    /// Lazily yields each selected attribute with its values, replacing every ranged subtype by its
    /// base name and its fully loaded value list; all other attributes pass through the predicate
    /// and selector unchanged.
    /// </summary>
    public static async IAsyncEnumerable<KeyValuePair<string, IReadOnlyList<T>>>
        EnumerateAttributesAsync<T>(this ILdapConnection ldapConnection,
            LdapEntry entry,
            LdapSearchConstraints? ldapSearchConstraints,
            Func<LdapAttribute, bool> attributePredicate,
            Func<LdapAttribute, IEnumerable<T>> valueSelector
        )
    {
        // Full names of ranged subtypes such as member;range=0-1499, skipped in the final loop so
        // they never appear under their subtype name.
        HashSet<string> processedAttributes = new(StringComparer.Ordinal);
        // Keyed by base name; a second ranged subtype with the same base name in one entry makes
        // Add throw ArgumentException.
        Dictionary<string, (LdapAttribute Attribute, int Start, int? End)> rangedAttributeParts = new(StringComparer.Ordinal);
        LdapAttributeSet attributeSet = entry.GetAttributeSet();

        // This whole thing is fairly complicated, because the following applies at the time of writing:
        // - GetAttributeSet returns an enumeration of LdapAttributes that does not know about ranges,
        //   but about subtypes of the same base name instead
        // - Attributes may be returned via a range (e.g. member;range=0-1499 and member;range=1500-2999, 1500-* etc.)
        //   if the numbers of values of an attribute exceed a certain threshold

        foreach (var attribute in attributeSet)
        {
            if (TryGetRangeExtension(attribute, out (int Start, int? End) range))
            {
                // handle all ranges of this attributes
                rangedAttributeParts.Add(attribute.GetBaseName(), (attribute, range.Start, range.End));
                // Marking the full subtype name here is what keeps the final loop from yielding
                // the partial range itself.
                processedAttributes.Add(attribute.Name);
            }
        }

        // Iterates the dictionary rather than the attribute set, so adding to the set here does
        // not disturb an enumeration in progress.
        foreach (string attributeName in rangedAttributeParts.Keys)
        {
            if (!attributeSet.ContainsKey(attributeName))
            {
                // An empty attribute under the base name gives the final loop an item to yield the
                // merged values under, for example member next to member;range=0-1499.
                attributeSet.Add(new(attributeName));
            }
        }

        // Runs after the set has gained its base-name attributes, so every ranged attribute shows
        // up once under its base name.
        foreach (LdapAttribute attribute in attributeSet)
        {
            // The ranged part itself is skipped; its values come back through the base-name branch
            // below.
            if (processedAttributes.Contains(attribute.Name))
            {
                continue;
            }

            // ranged attribute
            if (rangedAttributeParts.TryGetValue(attribute.Name, out (LdapAttribute Attribute, int Start, int? End) rangeAttributeParts))
            {
                // The predicate may accept either the base-name attribute or the ranged part, so
                // filters written against either name still select it.
                if (!attributePredicate(attribute) && !attributePredicate(rangeAttributeParts.Attribute))
                {
                    continue;
                }

                yield return new(
                    attribute.Name,
                    await CompleteLoadingOfPagedAttributeAsync(
                        ldapConnection,
                        entry.Dn,
                        rangeAttributeParts.Attribute,
                        (rangeAttributeParts.Start, rangeAttributeParts.End),
                        ldapSearchConstraints,
                        valueSelector
                    )
                );
            }

            // usual attribute handling
            else if (attributePredicate(attribute))
            {
                // Non-ranged attributes need no further round trips and are yielded from the
                // entry's values directly.
                yield return new(attribute.Name, valueSelector(attribute).AsReadOnlyList());
            }
        }
    }

    /// <summary>
    /// Returns all values of one attribute, whether the entry holds it directly or as a ranged
    /// subtype that needs further reads; a null entry or an absent attribute gives an empty list.
    /// </summary>
    public static async Task<IReadOnlyList<T>>
        GetOptionallyPagedAttributeAsync<T>(this ILdapConnection ldapConnection,
            LdapEntry? entry,
            string attributeName,
            LdapSearchConstraints? ldapSearchConstraints,
            Func<LdapAttribute, IReadOnlyList<T>?> valueSelector
        )
    {
        if (entry is null)
        {
            return [];
        }

        // "normal" attribute with no pagination
        if (TryGetAttribute(entry, attributeName, out LdapAttribute? attribute))
        {
            // An existing attribute whose selector yields nothing, such as the empty base-name
            // placeholder, falls through to the ranged lookup.
            IReadOnlyList<T>? result = valueSelector(attribute);
            if (result is { Count: > 0 })
            {
                return result;
            }
        }

        // paginated attribute
        foreach (LdapAttribute attr in entry.GetAttributeSet())
        {
            // Base names are compared ignoring case, so a request for Member finds
            // member;range=0-1499.
            if (string.Equals(attr.GetBaseName(), attributeName, StringComparison.OrdinalIgnoreCase)
                && TryGetRangeExtension(attr, out (int Start, int? End) rangeExtension))
            {
                // Only the first matching ranged subtype is loaded; later ones are not inspected.
                return await CompleteLoadingOfPagedAttributeAsync(ldapConnection, entry.Dn, attr, rangeExtension, ldapSearchConstraints, valueSelector);
            }
        }

        // nothing found
        return [];
    }

    /// <summary>
    /// Combines the values already in the ranged part with all later pages; a null End means the
    /// server already sent the last page.
    /// </summary>
    private static async Task<IReadOnlyList<T>>
        CompleteLoadingOfPagedAttributeAsync<T>(ILdapConnection ldapConnection,
            string dn,
            LdapAttribute attribute,
            (int Start, int? End) range,
            LdapSearchConstraints? ldapSearchConstraints,
            Func<LdapAttribute, IEnumerable<T>> valueSelector
        )
    {
        // An open-ended range such as 1500-* already holds the remaining values, so no further
        // round trip is needed.
        if (range.End is null)
        {
            return valueSelector(attribute).AsReadOnlyList();
        }

        // The values of the first page start the result, so later pages are appended in server
        // order.
        List<T> result = new(valueSelector(attribute));
        // The next page starts right after the current one and uses the same size; (0, 1499) gives
        // offset 1500 and page size 1500, so the first request is range=1500-2999.
        await foreach (IReadOnlyList<T> set in GetPagedAttributeAsync(ldapConnection,
                           dn,
                           attribute.GetBaseName(),
                           range.End.Value + 1,
                           range.End.Value - range.Start + 1,
                           ldapSearchConstraints,
                           valueSelector
                       ))
        {
            result.AddRange(set);
        }

        return result;
    }

    private static async IAsyncEnumerable<IReadOnlyList<T>> GetPagedAttributeAsync<T>(
        this ILdapConnection ldapConnection,
        string dn,
        string attributeName,
        int offset,
        int? pageSize,
        LdapSearchConstraints? ldapSearchConstraints,
        Func<LdapAttribute, IEnumerable<T>> valueSelector
    )
    {
        // Set only when a page returned a bounded range, which is the sole condition for another
        // request.
        bool nextPageRequired;
        do
        {
            nextPageRequired = false;
            // A null page size asks for everything from offset onward; otherwise the inclusive
            // upper bound is offset + pageSize - 1.
            var range = pageSize is null
                            // e.g. member;range=0-*
                            ? $"{attributeName};range={offset.ToString(CultureInfo.InvariantCulture)}-{Asterisk}"
                            // e.g. member;range=0-1499
                            : $"{attributeName};range={offset.ToString(CultureInfo.InvariantCulture)}-{(offset + pageSize.Value - 1).ToString(CultureInfo.InvariantCulture)}";

            // Each page re-reads the same entry with only the ranged attribute requested; a
            // missing entry ends the sequence.
            LdapEntry? innerEntry = await ldapConnection.ReadAsync(dn, [range], ldapSearchConstraints);
            if (innerEntry is null)
            {
                yield break;
            }

            foreach (LdapAttribute attr in innerEntry.GetAttributeSet())
            {
                // Requires a longer name with the base name as prefix, a parseable range and at
                // least one value, so the plain base attribute and empty pages are ignored.
                if (attr.Name.Length > attributeName.Length
                    && attr.Name.StartsWith(attributeName, StringComparison.OrdinalIgnoreCase)
                    && TryGetRangeExtension(attr, out (int Start, int? End) innerRange)
                    && valueSelector(attr).AsReadOnlyList() is { Count: > 0 } result
                )
                {
                    yield return result;
                    // A server reply ending in * is the last page even if a bounded range was
                    // requested.
                    if (innerRange.End is null)
                    {
                        // last page reached
                        yield break;
                    }

                    // this is a paginated attribute, so we assume that there are more values after
                    offset = innerRange.End.Value + 1;
                    // The next offset follows the end the server actually returned, which may be
                    // smaller than the requested end.
                    nextPageRequired = true;

                    break;
                }
            }

            // Nothing matched on this page, or the last match already ended the iterator, so the
            // loop stops here.
            if (nextPageRequired)
            {
                continue;
            }

            yield break;
        } while (true);
    }

    #endregion

    #region Misc

    /// <summary>
    /// Combines filter with an optional clause under operator op; with filter "(a=1)" and op
    /// '&amp;', "b=2" and "(b=2)" both give "(&amp;(a=1)(b=2))", while null or whitespace returns
    /// filter unchanged.
    /// </summary>
    public static string ChainLdapFilterIfSet(this string filter, char op, string? optionalFilter)
    {
        // Only the first and last characters decide whether optionalFilter is already
        // parenthesized; filter itself is inserted as given.
        return string.IsNullOrWhiteSpace(optionalFilter)
            ? filter
            : optionalFilter[0] == '(' && optionalFilter[optionalFilter.Length - 1] == ')'
                ? $"({op}{filter}{optionalFilter})"
                : $"({op}{filter}({optionalFilter}))";
    }

    /// <summary>
    /// Ready-made selectors for the paged-attribute methods, so callers need not write a lambda to
    /// pick string or byte values.
    /// </summary>
    public static readonly Func<LdapAttribute, IReadOnlyList<string>> StringValuesSelector = attribute => attribute.StringValues;
    public static readonly Func<LdapAttribute, IReadOnlyList<byte[]>> ByteValuesSelector = attribute => attribute.ByteValues;

    #endregion
}
