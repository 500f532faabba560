using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Welronia.Apps.Common.Models
{
    /// <summary>
    /// A group of a grouped list, shown under its Key.
    /// </summary>
    public class Grouping<TKey, T> : ObservableCollection<T>
    {
        public TKey Key { get; private set; }

        public Grouping(TKey key, IEnumerable<T> items)
            : base(items)
        {
            Key = key;
        }
    }
}
