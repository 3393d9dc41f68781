/*
 * Tracks one row's id, name, synchronization status and editing state. Both constructors start the
 * editing state as Unchanged, and the DataRowView constructor then reads Status from that row.
 * SetModified and SetUnchanged switch the editing state, and CanBeDeleted is true only when the
 * status is Deleted.
 */
using System.Data;
using Brivitro.Enums;

namespace Brivitro.Classes.Synchronize
{
    public class BasicRow
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public SynchronizeStateEnum.SynchronizeState Status { get; set; }

        public ManagingRowsEnum.ManagingRows RowState { get; set; }

        public BasicRow()
        {
            CommonInitialization();
        }

        public BasicRow(DataRowView row)
        {
            CommonInitialization();
            SetStatus(row);
        }

        public void CommonInitialization()
        {
            SetUnchanged();
        }

        public void SetModified()
        {
            RowState = ManagingRowsEnum.ManagingRows.Modified;
        }

        public void SetUnchanged()
        {
            RowState = ManagingRowsEnum.ManagingRows.Unchanged;
        }

        public void SetStatus(DataRowView row)
        {
            SetStatus(row.Row);
        }

        public void SetStatus(DataRow row)
        {
            // The underlying row must have a "status" column, and its value passes through
            // PrepareValue.ToString before DBStringToState maps it to a state.
            Status = SynchronizeStateEnum.DBStringToState(PrepareValue.ToString(row["status"]));
        }

        public bool CanBeDeleted()
        {
            return Status == SynchronizeStateEnum.SynchronizeState.Deleted;
        }
    }
}
