using DevExpress.XtraGrid;
using Brivitro.Classes;

namespace Brivitro.Tools
{
    /// <summary>
    /// A grid whose icon column gets tool tips: the kind of object its rows hold and the icon
    /// column's visible index.
    /// </summary>
    public class ToolTipData
    {
        public ToolTipData(GridControl grid, ObjectTypeEnum.ObjectType objectType, int iconColumnVisibleIndex)
        {
            Grid = grid;
            ObjectType = objectType;
            IconColumnVisibleIndex = iconColumnVisibleIndex;
        }

        public GridControl Grid { get; private set; }
        public ObjectTypeEnum.ObjectType ObjectType { get; private set; }
        public int IconColumnVisibleIndex { get; private set; }
    }
}
