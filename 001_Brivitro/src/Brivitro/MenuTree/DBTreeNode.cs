using System.Collections.Generic;
using Brivitro.Classes;

namespace Brivitro.MenuTree
{
    /// <summary>
    /// A node of the repository tree: a database, module, folder or object, with its child nodes.
    /// </summary>
    public class DBTreeNode
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public ObjectTypeEnum.ObjectType ObjectType { get; set; }
        public List<DBTreeNode> Nodes { get; set; }

        public DBTreeNode()
        {
            Nodes = new List<DBTreeNode>();
        }
    }
}
