/*
 * Flattens a tree into one lazy sequence breadth-first: all top-level items, then their children,
 * then grandchildren.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.MenuTree
{
    public static class Extensions
    {
        public static IEnumerable<T> Flatten<T>(this IEnumerable<T> sequence, Func<T, IEnumerable<T>> childFetcher)
        {
            var queue = new Queue<T>(sequence);

            while (queue.Count > 0)
            {
                T item = queue.Dequeue();
                yield return item;

                var children = childFetcher(item);
                // A null child list counts as a leaf; children are fetched only after their parent
                // is yielded.
                if (children != null)
                {
                    foreach (var child in children)
                        queue.Enqueue(child);
                }
            }
        }
    }
}
