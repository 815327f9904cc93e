/*
 * Groups orders into lists under nullable integer keys. Put appends to the key's list and creates
 * the list on first use, so each key keeps its orders in insertion order, duplicates included.
 */
using System.Collections.Generic;

namespace obmelor.client.app.charting.prochart.orders.core
{
    public class MultiMap<T, V>
    {
        private Dictionary<int?, List<AbstractOrder>> _dictionary = new Dictionary<int?, List<AbstractOrder>>();
        public void Put(int? key, AbstractOrder value)
        {
            if(_dictionary.ContainsKey(key))
            {
                _dictionary[key].Add(value);
            }
            else
            {
                List<AbstractOrder> li = new List<AbstractOrder>();
                li.Add(value);
                _dictionary[key] = li;
            }
        }
        /// <summary>
        /// Throws KeyNotFoundException for a key never passed to Put, unlike the indexer below.
        /// </summary>
        public List<AbstractOrder> Get(int? key)
        {
            return _dictionary[key];
        }

        /// <summary>
        /// For an unknown key this returns a fresh empty list that is not stored, so adding to it
        /// leaves the map unchanged.
        /// </summary>
        public List<AbstractOrder> this[int? key]
        {
            get
            {
                if(_dictionary.ContainsKey(key))
                {
                    return _dictionary[key];
                }
                else
                {
                    return new List<AbstractOrder>();
                }
            }
        }
        public IEnumerable<int?> Keys
        {
            get
            {
                return _dictionary.Keys;
            }
        }

    }
}
