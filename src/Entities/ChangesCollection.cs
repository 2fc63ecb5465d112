/*
 * Wraps a queryable source and records pending additions and removals in two in-memory lists,
 * leaving the source itself untouched. Every read combines the current source, minus the removal
 * list, plus the addition list. Count, CopyTo and IndexOf go through the query-based view.
 * Enumeration goes through an in-memory copy instead, and the two views can disagree when the
 * source holds duplicates. Positional access is not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Entities
{
    public class ChangesCollection<T> : IList<T>
    {
        /// <summary>
        /// This source is never written to and is queried again on every read, so later changes in
        /// the source show up in the combined view.
        /// </summary>
        private readonly IQueryable<T> servicedCollection;

        private ICollection<T> addedList;

        private ICollection<T> removedList;
        public ChangesCollection(IQueryable<T> collection)
        {
            servicedCollection = collection;
            AddedList = new List<T>();
            RemovedList = new List<T>();
        }

        public ICollection<T> AddedList
        {
            get => addedList;
            private set => addedList = value;
        }

        public ICollection<T> RemovedList
        {
            get => removedList;
            private set => removedList = value;
        }

        /// <summary>
        /// Except also returns only distinct elements, so once any removal is pending, duplicates
        /// in the source collapse. For example, source {a,a,b} with {b} removed gives {a}, but with
        /// nothing removed it gives {a,a,b}.
        /// </summary>
        private IQueryable<T> wholeCollection
        {
            get
            {
                IQueryable<T> collection = servicedCollection;

                if (RemovedList.Count() > 0)
                    collection = collection.Except(RemovedList);

                if (AddedList.Count() > 0)
                    collection = collection.Concat(AddedList);

                return collection;
            }
        }

        /// <summary>
        /// Unlike the query-based view, List.Remove drops only the first match for each removed
        /// item, so source {a,a,b} with {a} removed enumerates as {a,b}.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            List<T> fullList = new List<T>();
            fullList.AddRange(servicedCollection);
            if (RemovedList.Count() > 0)
            {
                foreach (T item in RemovedList)
                {
                    fullList.Remove(item);
                }
            }
            if (AddedList.Count() > 0)
                fullList.AddRange(AddedList);

            return fullList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
           return GetEnumerator(); 
        }

        /// <summary>
        /// Adds without any duplicate check; use AddUnique when an item must not already be
        /// present.
        /// </summary>
        public void Add(T item)
        {
            AddedList.Add(item);
        }

        /// <summary>
        /// Checks the source minus removals and AddedList, using the comparer when one is given;
        /// with a comparer the source is compared in memory.
        /// </summary>
        public bool AddUnique(T item, IEqualityComparer<T> comparer)
        {
            IQueryable<T> collection = servicedCollection;
            if (RemovedList.Count() > 0)
            {
                collection = collection.Except(RemovedList);
            }
            bool present = comparer == null
                ? collection.Contains(item)
                : collection.AsEnumerable().Contains(item, comparer);
            // A null comparer is allowed here, because Enumerable.Contains then falls back to the
            // default equality comparer.
            if (present == false && AddedList.Contains(item, comparer) == false)
            {
                AddedList.Add(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the pending changes are discarded, so afterwards the collection shows the full
        /// source again rather than becoming empty.
        /// </summary>
        public void Clear()
        {
            AddedList.Clear();
            RemovedList.Clear();
        }

        /// <summary>
        /// Pending additions are checked first, so an item counts as present after Add even if it
        /// was also removed from the source.
        /// </summary>
        public bool Contains(T item)
        {
            if (AddedList.Contains(item))
                return true;

            IQueryable<T> collection = servicedCollection;

            if (RemovedList.Count() > 0)
            {
                collection = collection.Except(RemovedList);
            }

            return collection.Contains(item);
        }

        /// <summary>
        /// Items are written from arrayIndex upward with no capacity check, so a short array fails
        /// partway through with an index exception.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
           foreach (T item in wholeCollection.AsEnumerable())
            {
                array[arrayIndex++] = item;
            }
        }

        public bool Remove(T item)
        {
            // A pending addition is dropped first; otherwise the removal is recorded only when the
            // item is present in the source minus removals.
            if (AddedList.Remove(item))
                return true;
            if (Contains(item) == false)
                return false;
            RemovedList.Add(item);
            return true;
        }

        public int Count
        {
            get
            {
                return wholeCollection.Count();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Positions follow the order of the combined view, with the source first and then the
        /// additions. Calling Equals on the item throws if a null reference is passed.
        /// </summary>
        public int IndexOf(T item)
        {
            int index = 0;
            foreach (T element in wholeCollection)
            {
                if (item.Equals(element))
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Insert, RemoveAt and the indexer all throw, so only the position-free members of IList
        /// can be used.
        /// </summary>
        public void Insert(int index, T item)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        public T this[int index]
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }
    }
}
