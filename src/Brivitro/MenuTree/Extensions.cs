using System;
using System.Collections.Generic;

namespace Brivitro.MenuTree
{
    public static class Extensions
    {
        /// <summary>
        /// Lazy breadth-first walk: all roots are yielded first, then their children level by
        /// level. A null child list counts as a leaf. The child links must not form a cycle, or the
        /// walk never ends.
        /// </summary>
        public static IEnumerable<DBTreeNode> Flatten<DBTreeNode>(this IEnumerable<DBTreeNode> sequence, Func<DBTreeNode, IEnumerable<DBTreeNode>> childFetcher)
        {
            var queue = new Queue<DBTreeNode>(sequence);

            while (queue.Count > 0)
            {
                DBTreeNode item = queue.Dequeue();
                yield return item;

                var children = childFetcher(item);
                if (children != null)
                {
                    foreach (var child in children)
                        queue.Enqueue(child);
                }
            }
        }
    }
}
