/*
 * Exposes an existing ICollection<T> as a read-only collection. Reads are forwarded to the wrapped
 * collection, and each mutating member throws NotSupportedException. The wrapper keeps a reference
 * rather than a copy, so later changes to the wrapped collection show through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace blueControlAPI.Helper.Extensions
{
    public class ReadOnlyCollectionWrapper<T> : IReadOnlyCollection<T>, ICollection<T>, ICollection
    {
        private ICollection<T> _collection;

        public ReadOnlyCollectionWrapper(ICollection<T> collection)
        {
            _collection = collection;
        }

        public int Count => _collection.Count;
        public IEnumerator<T> GetEnumerator() => _collection.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_collection).GetEnumerator();
        public bool Contains(T item) => _collection.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => _collection.CopyTo(array, arrayIndex);
        void ICollection<T>.Add(T item) => throw new NotSupportedException();
        bool ICollection<T>.Remove(T item) => throw new NotSupportedException();
        void ICollection<T>.Clear() => throw new NotSupportedException();
        bool ICollection<T>.IsReadOnly => true;

        bool ICollection.IsSynchronized => false;
        /// <summary>
        /// Shares the wrapped collection's sync root when it has one, and otherwise locks on the
        /// wrapper itself.
        /// </summary>
        object ICollection.SyncRoot => _collection is ICollection c ? c.SyncRoot : this;
        /// <summary>
        /// Prefers the wrapped collection's own non-generic CopyTo, then a typed array copy, then
        /// an element-by-element copy into object[]. Any other array type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            if (_collection is ICollection c)
            {
                c.CopyTo(array, index);
            }
            else if (array is T[] arr1)
            {
                _collection.CopyTo(arr1, index);
            }
            else if (array is object[] arr2)
            {
                foreach (var x in _collection)
                {
                    arr2[index++] = x;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(array), array, "We currently only support T[] and object[]? as target");
            }
        }
    }
}
