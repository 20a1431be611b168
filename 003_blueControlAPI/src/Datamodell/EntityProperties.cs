/*
 * Maps numeric field ids to named, typed getter/setter pairs over a DTO, so callers can read and
 * write any field as a string by its id. Subclasses fill Properties, and because it is a
 * SortedList, enumeration and positional indexing follow ascending field id. Display names come
 * from the localization table keyed by the property name. Data managers are resolved lazily and
 * cached per type, and ids looked up by bezeichnung are cached per manager type and text until
 * ClearIdForBezeichnungCache is called.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell
{
    /// <summary>
    /// The IReadOnlyList view is positional, not by field id: with field ids 3 and 7, list index 1
    /// yields the entry for id 7.
    /// </summary>
    public abstract class EntityProperties<TEntitySetDTO> : IReadOnlyList<KeyValuePair<string, EntityProperties<TEntitySetDTO>.EntityProperty>>
    {
        public readonly record struct EntityProperty(
            Func<TEntitySetDTO, Task<string>> Getter,
            EntityPropertySetterAsync SetterReturningIfChangedAsync,
            GlobalEnums.PropertyTyp DtTyp)
            : IEquatable<EntityProperty>
        {
            public Func<TEntitySetDTO, Task<string>> Getter { get; init; } = Getter;
            public EntityPropertySetterAsync SetterReturningIfChangedAsync { get; init; } = SetterReturningIfChangedAsync;
            public GlobalEnums.PropertyTyp DtTyp { get; init; } = DtTyp;
        }

        /// <summary>
        /// Returns whether the stored value actually changed; withTransaction is passed through
        /// unchanged from SetEntityPropsValueAsync.
        /// </summary>
        public delegate Task<bool> EntityPropertySetterAsync(TEntitySetDTO dto, string newValue, IBlueControlPrincipal principal, bool withTransaction);

        private readonly Dictionary<Type, IBaseDataManager> _dataManagers;
        /// <summary>
        /// Null ids returned by the data manager are cached as well, so a bezeichnung without an id
        /// is not queried again.
        /// </summary>
        private readonly Dictionary<(Type type, string bezeichnung), long?> _idsForBezeichnung;

        protected EntityProperties(IApiEnvironment apiEnvironment)
        {
            ApiEnvironment = apiEnvironment;
            Properties = [];

            _dataManagers = [];
            _idsForBezeichnung = [];
        }

        protected IApiEnvironment ApiEnvironment { get; }

        /// <summary>
        /// Keys stay in ascending order, so Keys[^1] in the ObjectNotFound messages is the largest
        /// defined field id.
        /// </summary>
        protected SortedList<ushort, KeyValuePair<string, EntityProperty>> Properties { get; }

        public IReadOnlyList<ushort> FeldIds => Properties.Keys.AsReadOnlyList();

        public int Count => Properties.Count;

        KeyValuePair<string, EntityProperty> IReadOnlyList<KeyValuePair<string, EntityProperty>>.this[int index] => Properties.Values[index];

        /// <summary>
        /// Unlike the Get and Set methods, this indexer surfaces the SortedList's
        /// KeyNotFoundException for an unknown id rather than ObjectNotFound.
        /// </summary>
        public KeyValuePair<string, EntityProperty> this[ushort feldId] => Properties[feldId];

        public bool ContainsProperty(ushort feldId)
        {
            return Properties.ContainsKey(feldId);
        }

        public bool TryGetProperty(ushort feldId, [MaybeNullWhen(false)] out KeyValuePair<string, EntityProperty> property)
        {
            return Properties.TryGetValue(feldId, out property);
        }

        public IEnumerator<KeyValuePair<string, EntityProperty>> GetEnumerator() => Properties.Values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public async Task<string> GetEntityPropsValueAsync(TEntitySetDTO entityDto, ushort id)
        {
            if (!Properties.TryGetValue(id, out var propertyEntry))
            {
                throw new ObjectNotFound($"id out of range: id = {id}, max = {Properties.Keys[^1]}");
            }

            var value = await propertyEntry.Value.Getter(entityDto);
            return value;
        }

        public async Task<bool> SetEntityPropsValueAsync(TEntitySetDTO entityDto, ushort id, string? value, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            if (!Properties.TryGetValue(id, out var propertyEntry))
            {
                throw new ObjectNotFound($"id out of range: id = {id}, max = {Properties.Keys[^1]}");
            }

            // A property without a setter is read-only; the call then reports false, the same as
            // an unchanged value.
            if (propertyEntry.Value.SetterReturningIfChangedAsync is { } setter)
            {
                var result = await setter(entityDto, value, principal, withTransaction);
                return result;
            }
            return false;// not settable
        }

        public GlobalEnums.PropertyTyp GetEntityPropsDateTimeTyp(ushort id)
        {
            if (!Properties.TryGetValue(id, out var propertyEntry))
            {
                throw new ObjectNotFound($"id out of range: id = {id}, max = {Properties.Keys[^1]}");
            }

            return propertyEntry.Value.DtTyp;
        }

        public string GetDisplayName(ushort id)
        {
            if (!Properties.TryGetValue(id, out var property))
            {
                throw new ObjectNotFound($"id out of range: id = {id}, max = {Properties.Keys[^1]}");
            }

            return GetDisplayName(property);
        }

        public IEnumerable<(ushort, string)> GetDisplayNames()
        {
            // Evaluated lazily, so each enumeration looks up every localized name again.
            return Properties.Select(kvp => (feldId: kvp.Key, displayName: GetDisplayName(kvp.Value)));
        }

        private string GetDisplayName(KeyValuePair<string, EntityProperty> property)
        {
            var loc = ApiEnvironment.Loc.ValueForKey(property.Key);
            // The localized text is returned unchanged except for the removal of
            // Environment.NewLine sequences.
            return loc.Replace(System.Environment.NewLine, "");// line breaks break the csv output
        }

        /// <summary>
        /// Returns the base data manager of the given type, resolving it on first use.
        /// </summary>
        protected TBaseDataManager GetBaseDataManager<TBaseDataManager>()
            where TBaseDataManager : class, IBaseDataManager
        {
            // The cache is keyed by the requested generic type, so asking for an interface and for
            // its concrete class creates two entries.
            if (_dataManagers.TryGetValue(typeof(TBaseDataManager), out var value))
            {
                return (TBaseDataManager)value;
            }

            TBaseDataManager result = ApiEnvironment.ResolveService<TBaseDataManager>();
            _dataManagers.Add(typeof(TBaseDataManager), result);
            return result;
        }

        protected async Task<long?> ReadPropBezeichnungAsLongIdAsync<TBaseDataManager>(string? value, IBlueControlPrincipal principal, bool withTransaction = true)
            where TBaseDataManager : class, IBaseDataManager
        {
            if (value == null)
            {
                return null;
            }

            // Including the manager type keeps the same text in different base data tables apart,
            // e.g. "A" under two managers gives two cache entries.
            var key = (typeof(TBaseDataManager), value);

            // we try to cache the id to avoid a round trip to the database
            if (_idsForBezeichnung.TryGetValue(key, out var id))
            {
                return id;
            }

            // The data manager may create a new entry for an unknown bezeichnung, so this read can
            // write to the database on a cache miss.
            id = await GetBaseDataManager<TBaseDataManager>().GetOrAddIdForBezeichnungAsync(value, principal, withTransaction);
            _idsForBezeichnung.Add(key, id);
            return id;
        }

        /// <summary>
        /// Clears the id-for-bezeichnung cache.
        /// Is useful, when the underlying data has been changed.
        /// </summary>
        public void ClearIdForBezeichnungCache()
        {
            // Only the id cache is cleared; resolved data managers stay cached.
            _idsForBezeichnung.Clear();
        }

        protected async Task<string?> WritePropIdAsBezeichnungAsync<TBaseDataManager>(long? value)
            where TBaseDataManager : class, IBaseDataManager
        {
            // A null id yields null without contacting a data manager.
            if (value is not long id)
            {
                return null;
            }

            var result = await GetBaseDataManager<TBaseDataManager>().GetBezeichnungForIdAsync(id);
            // For id 42 without a base data entry the result is the string "42".
            return result ?? id.ToString(CultureInfo.InvariantCulture);// we return the id if there is no entry in the base data
        }
    }
}
