// Stand-in for the ILOG Java-to-C# mapping helpers (no registry serves them): Java's runtime exception,
// set, collection helpers, iterator and identity hash code, over the .NET collections.
using System.Collections.Generic;
using System.Linq;

namespace ILOG.J2CsMapping
{
    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}

namespace ILOG.J2CsMapping.Collections.Generics
{
    public interface ISet<T> : ICollection<T>
    {
    }

    // keeps its items in the order they were added
    public class HashedSet<T> : System.Collections.ObjectModel.Collection<T>, ISet<T>
    {
        protected override void InsertItem(int index, T item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }

    public static class Collections
    {
        // a stable sort, as Java's
        public static void Sort<T>(IList<T> list, IComparer<T> comparer)
        {
            List<T> sorted = list.OrderBy(item => item, comparer).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                list[i] = sorted[i];
            }
        }

        // adds the items of source into target
        public static void AddAll<T>(IEnumerable<T> source, ICollection<T> target)
        {
            foreach (T item in source)
            {
                target.Add(item);
            }
        }

        public static void Add<T>(ICollection<T> collection, T item)
        {
            collection.Add(item);
        }

        public static bool Remove<T>(ICollection<T> collection, T item)
        {
            return collection.Remove(item);
        }
    }

    public class IteratorAdapter<T>
    {
        private readonly IEnumerator<T> m_enumerator;

        public IteratorAdapter(IEnumerator<T> enumerator)
        {
            m_enumerator = enumerator;
        }

        public T Next()
        {
            if (!m_enumerator.MoveNext())
            {
                throw new System.InvalidOperationException("no more elements");
            }
            return m_enumerator.Current;
        }
    }
}

namespace ILOG.J2CsMapping.Util
{
    public static class HashCodeUtil
    {
        public static int IdentityHashCode(object o)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }
    }
}
