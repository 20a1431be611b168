/*
 * Provides dictionary helpers: an add-or-replace that reports the displaced value, a remove that
 * only succeeds for a matching value, a lookup with a fallback that does not change the
 * dictionary, and GetOrAdd overloads. When the dictionary is a ConcurrentDictionary, GetOrAdd uses
 * its built-in GetOrAdd; otherwise it looks the key up and then calls Add. AddOrReplace passes a
 * private carrier object through AddOrUpdate so the update delegate can report what it replaced.
 */
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Helper.Extensions
{
    public static class DictionaryMethods
    {
        /// <summary>
        /// Returns true and the previous value when the key already existed. On a fresh insert it
        /// returns false and oldValue is the default.
        /// </summary>
        public static bool AddOrReplace<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue newValue, [MaybeNullWhen(false)] out TValue oldValue)
        {
            OldAndNewValue<TValue> added = new()
            {
                NewValue = newValue
            };
            // The carrier is passed as the factory argument, so the delegates record into it
            // instead of capturing locals. Only the update path marks a replacement.
            dictionary.AddOrUpdate(key, (_, t) => t.NewValue, (_, oldValue, t) => {
                t.ValueReplaced = true;
                t.OldValue = oldValue;
                return t.NewValue;
            }, added);
            oldValue = added.OldValue;
            return added.ValueReplaced;
        }

        public static bool TryRemove<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> dictionary, TKey key, TValue oldValue)
        {
            // The KeyValuePair overload removes the entry only while its current value equals
            // oldValue under the default comparer, so a value replaced in the meantime stays.
            return dictionary.TryRemove(new(key, oldValue));
        }
        /// <summary>
        /// The value stored under <paramref name="key"/>, or else the one <paramref name="defaultValueFactory"/> makes; unlike GetOrAdd the dictionary stays as it is.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> defaultValueFactory)
            => dictionary.TryGetValue(key, out TValue? value) ? value : defaultValueFactory(key);
        public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> valueFactory)
        {
            if (dictionary is ConcurrentDictionary<TKey, TValue> concurrentDictionary)
            {
                return concurrentDictionary.GetOrAdd(key, valueFactory);
            }

            // On a miss, the factory's result is stored and returned. On a hit, the factory is
            // never called.
            if (!dictionary.TryGetValue(key, out TValue? value))
            {
                value = valueFactory(key);
                dictionary.Add(key, value);
            }

            return value;
        }


        public static TValue GetOrAdd<TKey, TValue, TArg>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TArg, TValue> valueFactory, TArg factoryArgument)
        {
            if (dictionary is ConcurrentDictionary<TKey, TValue> concurrentDictionary)
            {
                return concurrentDictionary.GetOrAdd(key, valueFactory, factoryArgument);
            }

            if (!dictionary.TryGetValue(key, out TValue? value))
            {
                value = valueFactory(key, factoryArgument);
                dictionary.Add(key, value);
            }

            return value;
        }

        private class OldAndNewValue<T>
        {
            public required T NewValue { get; init; }
            public bool ValueReplaced { get; set; }
            public T? OldValue { get; set; }
        }
    }
}
