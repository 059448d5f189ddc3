/*
 * A List<T> that mirrors each item into a Hashtable keyed by its Key, so items can be fetched by
 * key as well as by index. Each adding or removing member changes the list through base, then
 * updates the Hashtable to match.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace VeldaTec.Framework.Collections
{
    /// <summary>
    /// These members hide rather than override the List&lt;T&gt; ones, so the Hashtable is updated
    /// only when calls go through a KeyValueCollection&lt;T&gt; reference.
    /// </summary>
    public class KeyValueCollection<T> : List<T> where T : IKeyValueCollectionItem
    {
        Hashtable _hashtable = new Hashtable();

        /// <summary>
        /// Looks up by key, not by position; a missing key gives null for reference-type items.
        /// </summary>
        public T this[object key]
        {
            get
            {
                return (T)_hashtable[key];
            }
        }

        public void Add(T item)
        {
            base.Add(item);
            AddToHashtable(item);
        }

        public void AddRange(IEnumerable<T> collection)
        {
            base.AddRange(collection);
            AddToHashtable(collection);
        }

        public void Insert(int index, T item)
        {
            base.Insert(index, item);
            AddToHashtable(item);
        }

        public void InsertRange(int index, IEnumerable<T> collection)
        {
            base.InsertRange(index, collection);
            AddToHashtable(collection);
        }

        public bool Remove(T item)
        {
            bool removed = base.Remove(item);
            _hashtable.Remove(item.Key);
            return removed;
        }

        public void RemoveAt(int index)
        {
            T item = base[index];
            base.RemoveAt(index);
            RemoveFromHashtable(item);
        }

        public void RemoveRange(int index, int count)
        {
            // The items in the range are copied out first so their keys are still known after
            // base.RemoveRange.
            KeyValueCollection<T> collection = new KeyValueCollection<T>();

            for (int i = index; i < index + count; i++)
            {
                collection.Add(base[i]);
            }
            base.RemoveRange(index, count);
            RemoveFromHashtable(collection);
        }

        public int RemoveAll(Predicate<T> match)
        {
            // Matching items are collected before base.RemoveAll runs, because afterwards there
            // would be nothing left to find.
            RemoveFromHashtable(FindAll(match));
            return base.RemoveAll(match);
        }

        public void Clear()
        {
            base.Clear();
            _hashtable.Clear();
        }

        protected void AddToHashtable(T item)
        {
            // Assignment, not Add: a later item with an equal Key replaces the earlier lookup
            // entry, though both items stay in the list.
            _hashtable[item.Key] = item;
        }

        protected void AddToHashtable(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                AddToHashtable(item);
            }
        }

        protected void RemoveFromHashtable(T item)
        {
            _hashtable.Remove(item.Key);
        }

        protected void RemoveFromHashtable(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                RemoveFromHashtable(item);
            }
        }
    }
}
