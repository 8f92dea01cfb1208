using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace IpAuditor.Client.Utils
{
    /// <summary>
    /// Sorts the collection in place using Move calls instead of replacing it, so bound views get
    /// move notifications and selections are kept.
    /// </summary>
    public static class ObservableCollectionExtensions
    {
        public static void Sort<T>(this ObservableCollection<T> collection, System.Comparison<T> comparison)
        {
            // The sort runs on a copy because the original is reordered step by step below.
            var sorted = new List<T>(collection);
            sorted.Sort(comparison);

            for (int i = 0; i < sorted.Count; i++)
            {
                // The item is looked for from i on, as the places before i are already sorted.
                // Each pass costs O(n), so the whole sort is O(n²).
                int oldIndex = i;
                while (!EqualityComparer<T>.Default.Equals(collection[oldIndex], sorted[i]))
                    oldIndex++;
                if (oldIndex != i)
                {
                    collection.Move(oldIndex, i);
                }
            }
        }
    }
}
