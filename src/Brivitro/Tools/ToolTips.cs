using System;
using System.ComponentModel;
using Brivitro.Classes;
using Brivitro.MenuTree;

namespace Brivitro.Tools
{
    /// <summary>
    /// Tool tip texts of the tree's nodes and of the grids' icons: what the last import did to the
    /// object.
    /// </summary>
    public class ToolTips
    {
        /// <summary>
        /// The node's kind and name and its import state; null for folders, databases, modules and
        /// objects in step with their database.
        /// </summary>
        public static string GetNodeDescription(DBTreeNode node)
        {
            if (node == null || node.IsFolder || node.ObjectType == ObjectTypeEnum.ObjectType.Database || node.ObjectType == ObjectTypeEnum.ObjectType.Module)
                return null;
            string state = GetStateDescription(node.SynchronizeState);
            return state == null ? null
                : "<b>" + ObjectTypeEnum.TypeToStringForSingle(node.ObjectType) + " " + node.Name + "</b>: " + state;
        }

        /// <summary>
        /// The import state of a grid row, read from its status field (a DataRowView's "status" or
        /// a row object's Status).
        /// </summary>
        public static string GetRowDescription(object row, ObjectTypeEnum.ObjectType objectType)
        {
            PropertyDescriptor status = row != null ? TypeDescriptor.GetProperties(row).Find("status", true) : null;
            if (status == null)
                return null;
            object value = status.GetValue(row);
            string state = GetStateDescription(value is SynchronizeStateEnum.SynchronizeState
                ? (SynchronizeStateEnum.SynchronizeState)value : SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(value)));
            return state == null ? null : ObjectTypeEnum.TypeToStringForSingle(objectType) + ": " + state;
        }

        private static string GetStateDescription(SynchronizeStateEnum.SynchronizeState state)
        {
            switch (state)
            {
                case SynchronizeStateEnum.SynchronizeState.New:
                    return "new in the database since the previous import";
                case SynchronizeStateEnum.SynchronizeState.Updated:
                    return "changed in the database since the previous import";
                case SynchronizeStateEnum.SynchronizeState.Deleted:
                    return "removed from the database";
            }
            return null;
        }
    }
}
