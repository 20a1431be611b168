/*
 * Extension helpers for Microsoft Graph models: paging through collection responses by following
 * next links, turning Kiota untyped values and other objects into strings or raw values, and
 * building compiled getters that read a property or a slash-separated path from models such as
 * User and Group. Property metadata for each type is collected once into a shared concurrent cache
 * with case-insensitive, span-based lookup, and GetGetter, GetGetterByPath and the property
 * listing methods all read from it. Path getters go through typed properties first, then fall back
 * to AdditionalData, and past that walk UntypedObject values with AndThen. A null anywhere along a
 * path yields null instead of an exception.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Group = Microsoft.Graph.Models.Group;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Serialization;
using Microsoft.Kiota.Abstractions.Store;
using Microsoft.Kiota.Serialization;

namespace blueControlAPI.Helper.Extensions
{
    public static class MicrosoftGraphExtensions
    {
        /// <summary>
        /// Runs an action for every item of a paged collection, following the next links
        /// </summary>
        /// <param name="client">client used to request the following pages</param>
        /// <param name="collection">first page</param>
        /// <param name="selector">selects the items of a page</param>
        /// <param name="action">action to run for each item</param>
        public static async Task ForEachItemAsync<TCollection, TItem>(
            this GraphServiceClient client,
            TCollection collection,
            Func<TCollection, IReadOnlyCollection<TItem>> selector,
            Func<TItem, Task> action,
            Func<RequestInformation, RequestInformation>? requestConfigurator = null,
            Dictionary<string, ParsableFactory<IParsable>>? errorMapping = null,
            CancellationToken cancellationToken = default)
            where TCollection : BaseCollectionPaginationCountResponse, new()
        {
            // A null first page ends the walk without calling action or sending any request.
            if (collection is null)
            {
                return;
            }

            // The selector may return null or an empty collection; both are skipped, and paging
            // still continues from the first page's next link.
            var items = selector(collection);
            if (items is { Count: > 0 })
            {
                foreach (var item in items)
                {
                    await action(item);
                }
            }

            // Each next link is a complete URL. It is placed in UrlTemplate and sent as a plain
            // GET, so follow-up pages do not go through the typed request builders.
            var nextLink = collection.OdataNextLink;
            while (!string.IsNullOrEmpty(nextLink))
            {
                var request = new RequestInformation
                {
                    HttpMethod = Method.GET,
                    UrlTemplate = nextLink,
                };
                // The configurator can add headers or options to each follow-up request; it is not
                // applied to the first page, which the caller already fetched.
                request = requestConfigurator is null ? request : requestConfigurator(request);

                // Each page is deserialized into a fresh TCollection, which is why the constraint
                // requires new(); errorMapping decides which error response types are thrown.
                collection = await client.RequestAdapter.SendAsync<TCollection>(
                    request,
                    static _ => new TCollection(),
                    errorMapping,
                    cancellationToken);
                // A null response body stops paging quietly, and the items already processed stay
                // processed.
                if (collection is null)
                {
                    return;
                }

                var pageItems = selector(collection);
                if (pageItems is { Count: > 0 })
                {
                    foreach (var item in pageItems)
                    {
                        await action(item);
                    }
                }

                // If the server returns the same next link again, requesting it would repeat the
                // same page forever, so the loop stops after processing that page once.
                if (string.Equals(nextLink, collection.OdataNextLink, StringComparison.Ordinal))
                {
                    break;
                }
                nextLink = collection.OdataNextLink;
            }
        }

        /// <summary>
        /// Converts a untyped value to its raw value
        /// </summary>
        /// <param name="value">value to convert</param>
        public static async Task<string> ToStringAsync(this object value, bool asId = true)
        {
            // Untyped numbers and booleans are formatted with the invariant culture, so 1.5
            // becomes "1.5" whatever the current culture is, and dates and times use the
            // round-trip "O" format. With asId, a 16-byte array or a 24-character string that
            // decodes from base64 to exactly 16 bytes is shown as a Guid. Sixteen bytes encode to
            // 22 base64 characters plus two padding characters, which gives 24. Other byte arrays
            // become base64 text, and null and UntypedNull both give null.
            return value switch
            {
                null => null,
                UntypedBoolean untypedBoolean => untypedBoolean.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedDecimal untypedDecimal => untypedDecimal.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedDouble untypedDouble => untypedDouble.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedFloat untypedFloat => untypedFloat.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedInteger untypedInteger => untypedInteger.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedLong untypedLong => untypedLong.GetValue().ToString(CultureInfo.InvariantCulture),
                UntypedNull => null,
                UntypedString untypedString => untypedString.GetValue(),
                IParsable parsable => await parsable.SerializeAsJsonStringAsync(false),
                DateTime dateTime => dateTime.ToString("O"),
                DateTimeOffset dateTimeOffset => dateTimeOffset.ToString("O"),
                DateOnly dateOnly => dateOnly.ToString("O"),
                TimeOnly timeOnly => timeOnly.ToString("O"),
                string stringValue => asId && stringValue.Length == 24 && SpanHelper.TryReadAsBase64Chars(stringValue.AsSpan(), out var idBytes) && idBytes.Length == 16 ? new Guid(idBytes).ToString() : stringValue,
                byte[] bytesValue => asId && bytesValue.Length == 16 ? new Guid(bytesValue).ToString() : Convert.ToBase64String(bytesValue),
                _ => value.ToString(),
            };
        }
        
        
        // ReSharper disable once  CognitiveComplexity
        /// <summary>
        /// Converts a untyped value to its underlying value
        /// </summary>
        /// <param name="value">value to convert</param>
        public static object GetUnderlyingValue(this UntypedNode value)
        {
            // Only the outer node is unwrapped. UntypedArray and UntypedObject return their inner
            // collections of nodes, so nested values still need this method applied to each
            // element. Any other node falls back to its own GetValue.
            return value switch
            {
                null => null,
                UntypedArray untypedArray => untypedArray.GetValue(),
                UntypedBoolean untypedBoolean => untypedBoolean.GetValue(),
                UntypedDecimal untypedDecimal => untypedDecimal.GetValue(),
                UntypedDouble untypedDouble => untypedDouble.GetValue(),
                UntypedFloat untypedFloat => untypedFloat.GetValue(),
                UntypedInteger untypedInteger => untypedInteger.GetValue(),
                UntypedLong untypedLong => untypedLong.GetValue(),
                UntypedNull => null,
                UntypedObject untypedObject => untypedObject.GetValue(),
                UntypedString untypedString => untypedString.GetValue(),
                { } node => node.GetValue()
            };
        }
    
        /// <summary>
        /// Caches the readable properties of each model type, keyed case-insensitively. The span
        /// alternate lookup lets path segments be matched without allocating a string for each
        /// segment. Entries are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<
            Type, 
            Dictionary<string, PropertyInfo>.AlternateLookup<ReadOnlySpan<char>>
        > _properties = new ConcurrentDictionary<
            Type, 
            Dictionary<string, PropertyInfo>.AlternateLookup<ReadOnlySpan<char>>
        >();

        /// <summary>
        /// Lists the name and CLR type of each cached User property; AdditionalData and
        /// BackingStore are not included.
        /// </summary>
        public static IEnumerable<(string Name, Type PropertyType)> GetUserProperties()
            => GetProperties(typeof(User)).Dictionary.ForExternal();
        
        public static IEnumerable<(string Name, Type PropertyType)> GetGroupProperties()
            => GetProperties(typeof(Group)).Dictionary.ForExternal();

        /// <summary>
        /// Types that do not hold additional data are rejected before any reflection runs, so they
        /// never enter the cache.
        /// </summary>
        public static bool TryGetProperties(
            Type type, 
            [MaybeNullWhen(false)] out IEnumerable<(string Name, Type PropertyType)> properties)
        {
            if (!type.IsAssignableTo(typeof(IAdditionalDataHolder)))
            {
                properties = null;
                return false;
            }

            properties = GetProperties(type).Dictionary.ForExternal();
            return true;
        }

        private static IEnumerable<(string Name, Type PropertyType)> ForExternal(
            this Dictionary<string, PropertyInfo> properties) => properties
            .Values
            .Select(static p => (p.Name, p.PropertyType));
        
        public static Func<User, object?> GetUserGetter(string name) => GetGetter<User>(name);
        
        public static Func<User, object?> GetUserGetterByPath(this string path) => GetGetterByPath<User>(path);
        
        public static Func<Group, object?> GetGroupGetter(string name) => GetGetter<Group>(name);
        
        public static Func<Group, object?> GetGroupGetterByPath(this string path) => GetGetterByPath<Group>(path);

        /// <summary>
        /// Names that differ only in case find the same property. A name that is not a property
        /// becomes a lookup in AdditionalData, which returns null when the key is absent.
        /// </summary>
        public static Func<T, object?> GetGetter<T>(string name)
            where T : IAdditionalDataHolder, IBackedModel
        {
            var properties = GetProperties(typeof(T));
            if (!properties.Dictionary.TryGetValue(name, out var prop)) {
                return GetFromAdditionalData<T>(name);
            }

            return CreateObjectGetter<T>(prop);
        }
        
        public static Func<T, object?> GetGetterByPath<T>(string path)
            where T : IAdditionalDataHolder, IBackedModel
        {
            // Without a slash the path is a single name and takes the same route as GetGetter.
            var slashIdx = path.IndexOf('/');
            if (slashIdx < 0) {
                return GetGetter<T>(path);
            }
            var properties = GetProperties(typeof(T));
            // If the first segment is not a typed property, the else branch reads it from
            // AdditionalData instead.
            if (properties.TryGetValue(path.AsSpan(0, slashIdx), out var prop))
            {
                var remainder = path.AsSpan(slashIdx+1);
                var props = new List<PropertyInfo>()
                {
                    prop,
                };
                
                // Segments are consumed while each one names a typed property of a type that
                // itself holds additional data. The first segment that fails leaves remainder
                // starting at that segment.
                while (!remainder.IsEmpty)
                {
                    slashIdx = remainder.IndexOf('/');
                    var part = slashIdx < 0 ? remainder : remainder[..slashIdx];
                    if (!prop.PropertyType.IsAssignableTo(typeof(IAdditionalDataHolder)))
                    {
                        // can't be accessed via additional data
                        break;
                    }

                    var innerProperties = GetProperties(prop.PropertyType);
                    if (!innerProperties.TryGetValue(part, out var innerProp))
                    {
                        // not known property
                        break;
                    }
                        
                    props.Add(innerProp);
                    prop = innerProp;

                    remainder = slashIdx >= 0 ? remainder[(slashIdx+1)..] : default;
                }
                
                // Example for path "a/b" where both are typed properties: props is [A, B] and
                // subParams becomes [t, vA], with one variable per intermediate property value,
                // and the innermost expression reads vA.B.
                var param = Expression.Parameter(typeof(T));
                var subParams = new List<ParameterExpression>(props.Count) {
                    param,
                };
                subParams.AddRange(props.Take(props.Count - 1).Select(p => Expression.Variable(p.PropertyType)));

                // Value-typed results are boxed so the compiled delegate returns a reference type
                // and can be cast to Func<T, object?>.
                Expression prevExpression = Expression.Property(subParams[^1], props[^1]);
                if (prevExpression.Type.IsValueType) {
                    prevExpression = Expression.Convert(prevExpression, typeof(object));
                }
                // The first unmatched segment is looked up inside the expression, in the
                // AdditionalData of the last property's value, with a null check on that object.
                if (!remainder.IsEmpty && prevExpression.Type.IsAssignableTo(typeof(IAdditionalDataHolder)))
                {
                    slashIdx = remainder.IndexOf('/');
                    var part = slashIdx < 0 ? remainder : remainder[..slashIdx];

                    prevExpression = AccessAdditionalData(prevExpression, part.ToString());
                    remainder = slashIdx >= 0 ? remainder[(slashIdx+1)..] : default;
                }
                // Wraps outward from the deepest parent. For [A, B] the loop runs once and
                // produces vA = t.A; vA != null ? vA.B : null, so a null link in the chain returns
                // null instead of throwing.
                for (var lvl = props.Count - 2; lvl >= 0; lvl--)
                {
                    var parent = subParams[lvl + 1];
                    prevExpression = Expression.Block(
                        prevExpression.Type,
                        [parent],
                        Expression.Assign(
                            parent, 
                            Expression.Property(
                                subParams[lvl], 
                                props[lvl])
                            ),
                        Expression.Condition(
                            Expression.ReferenceNotEqual(parent,
                                Expression.Constant(null, parent.Type)),
                            prevExpression,
                            Expression.Constant(null, prevExpression.Type)
                        )
                    );
                }

                // The delegate type comes from prevExpression.Type, which is a reference type at
                // this point, so the cast to Func<T, object?> relies on delegate covariance.
                var lambda = Expression.Lambda(
                    typeof(Func<,>).MakeGenericType(typeof(T), prevExpression.Type),
                    prevExpression,
                    [param]
                );

                var getter = (Func<T, object?>)lambda.Compile();
                // Segments still left are resolved when the getter runs, by walking UntypedObject
                // values.
                if (!remainder.IsEmpty)
                {
                    return ExtendGetterInsideAdditionalData(getter, remainder);
                }
                return getter;
            }
            else
            {
                // The first segment is read from AdditionalData, and the remaining segments walk
                // into UntypedObject values; for "x/y" the getter reads AdditionalData["x"] and
                // then key "y" of that object.
                var getter = GetFromAdditionalData<T>(path[..slashIdx]);
                return ExtendGetterInsideAdditionalData(getter, path.AsSpan(slashIdx+1));
            }
        }

        /// <summary>
        /// Returns the raw stored object for name, or null when the key is absent.
        /// </summary>
        static Func<T, object?> GetFromAdditionalData<T>(string name)
            where T : IAdditionalDataHolder
                => value =>
                {
                    if (!value.AdditionalData.TryGetValue(name, out var r))
                    {
                        return default;
                    }

                    return r;
                };

        /// <summary>
        /// Builds an expression that evaluates body once into a local. It yields
        /// AdditionalData[name] when that object is non-null and the key exists, and null
        /// otherwise. The TryGetValue call is taken from the lambda body through SwitchParameters,
        /// with value as the out target.
        /// </summary>
        static BlockExpression AccessAdditionalData(Expression body, string name)
        {
            var inner = Expression.Variable(body.Type);
            var value = Expression.Variable(typeof(object));
            
            Expression<Func<IAdditionalDataHolder, string, object, bool>> extractAdditionalValue
                = (additionalDataHolder, name, additionalValue) => additionalDataHolder.AdditionalData.TryGetValue(name, out additionalValue);
            
            return Expression.Block(
                typeof(object),
                [inner, value],
                Expression.Assign(inner, body),
                Expression.Condition(
                    Expression.AndAlso(
                        Expression.ReferenceNotEqual(inner,
                            Expression.Constant(null, inner.Type)),
                        extractAdditionalValue.Body.SwitchParameters(extractAdditionalValue.Parameters, [inner, Expression.Constant(name), value])
                    ),
                    value,
                    Expression.Constant(null, typeof(object))
                )
            );
        }

        /// <summary>
        /// Each segment adds one AndThen step, so "x/y" becomes AndThen(AndThen(getter, "x"), "y").
        /// An empty segment, as in "x//y", becomes a lookup of the empty key.
        /// </summary>
        static Func<T, object?> ExtendGetterInsideAdditionalData<T>(Func<T, object?> getter, ReadOnlySpan<char> path)
        {
            while (!path.IsEmpty)
            {
                var slashIdx = path.IndexOf('/');
                var name = slashIdx >= 0 ? path[..slashIdx].ToString() : path.ToString();
                getter = AndThen(getter, name);
                
                path = slashIdx >= 0 ? path[(slashIdx+1)..] : default;
            }

            return getter;
        }

        private static Dictionary<string, PropertyInfo>.AlternateLookup<ReadOnlySpan<char>> GetProperties([DynamicallyAccessedMembers(DynamicallyAccessedMemberTypes.PublicProperties)] Type type)
            => _properties.GetOrAdd(
                type,
                static (Type type) =>
                {
                    var discoveredProperties = new Dictionary<string, PropertyInfo>(StringComparer.OrdinalIgnoreCase);
                    // The type itself comes first. When names repeat across the hierarchy, TryAdd
                    // keeps the first one found and ignores later duplicates, including names that
                    // differ only in case.
                    foreach (var property in GetBaseTypesAndThis(type).SelectMany(t => t.GetProperties()))
                    {
                        // Only readable, non-special properties qualify. AdditionalData and
                        // BackingStore are left out, so they are never reached as typed path
                        // segments.
                        if (property is not { CanRead: true, IsSpecialName: false })
                        {
                            continue;
                        }
                        if (string.Equals(property.Name, "AdditionalData", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        if (string.Equals(property.Name, "BackingStore", StringComparison.OrdinalIgnoreCase)) {
                            continue;
                        }
                        discoveredProperties.TryAdd(property.Name, property);
                    }
                    // The dictionary is not changed after this point and stays cached, so its
                    // spare capacity is released.
                    if (discoveredProperties.Capacity != discoveredProperties.Count)
                    {
                        discoveredProperties.TrimExcess();
                    }
                    return discoveredProperties.GetAlternateLookup<ReadOnlySpan<char>>();
                }
            );

        /// <summary>
        /// Walks the type and each of its base classes up to object, most derived first; interfaces
        /// are not visited.
        /// </summary>
        static IEnumerable<Type> GetBaseTypesAndThis(Type type)
        {
            yield return type;
            while (type.BaseType is not null)
            {
                type = type.BaseType;
                yield return type;
            }
        }

        private static Func<T, object?> CreateObjectGetter<T>(PropertyInfo property)
        {
            // A delegate bound directly to a value-typed getter cannot be cast to Func<T,
            // object?>, so an expression that boxes the result is compiled instead.
            if (property.PropertyType.IsValueType)
            {
                var param = Expression.Parameter(typeof(T), "t");
                var castToObject = Expression.Convert(Expression.Property(param, property), typeof(object));
                return Expression.Lambda<Func<T, object?>>(castToObject, param).Compile();
            }

            if (property.GetMethod is null)
            {
                var param = Expression.Parameter(typeof(T), "t");
                return Expression.Lambda<Func<T, object?>>(Expression.Property(param, property), param).Compile();
            }
            
            // For reference-typed properties the getter method is bound as an open delegate with
            // no target, so its first argument is the instance. Func<T, PropertyType> then
            // converts to Func<T, object?> through covariance.
            return (Func<T, object?>)Delegate.CreateDelegate(typeof(Func<,>).MakeGenericType(typeof(T), property.PropertyType), null, property.GetMethod);
        }

        /// <summary>
        /// The returned node is not unwrapped: callers get the UntypedNode stored under name, or
        /// null when the key is missing or the previous step gave null. Any other value throws
        /// InvalidOperationException when the getter is invoked, not when it is built.
        /// </summary>
        internal static Func<T, object?> AndThen<T>(Func<T, object?> getter, string name)
            => (T t) => 
            {
                var value = getter(t);
                UntypedNode? result = value switch
                {
                    UntypedObject { } uo => uo.GetValue().TryGetValue(name, out var v) ? v : null,
                    null => null,
                    _ => throw new InvalidOperationException($"Can't access {name} of value with type {value.GetType()}")
                };
                return result;
            };
    }
}
