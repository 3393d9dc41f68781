/*
 * Wraps a relation-constraint row for synchronization and decides whether it may be edited or
 * deleted. Editing needs both a USER source and the flag passed in by the caller. CanBeDeleted
 * combines that with the row's state and synchronize status from BasicRow.
 */
using Brivitro.Enums;
using System.Data;

namespace Brivitro.Classes.Synchronize {
    using Enums = Brivitro.Enums;
    using Tools = Brivitro.Tools;
    using CustomMessageBox;

    public class RelationContraintRow : BasicRow {

        private Enums.UserTypeEnum.UserType? source;
        public Enums.UserTypeEnum.UserType? Source {
            get { return source; }
            set { source = value; }
        }

        private bool isEditingUserObjectsEnabled;
        public bool IsEditingUserObjectsEnabled {
            get { return isEditingUserObjectsEnabled; }
            set { isEditingUserObjectsEnabled = value; }
        }

        /// <summary>
        /// True only when the source is USER and editing of user objects is turned on. A null
        /// Source gives false.
        /// </summary>
        public bool IsEditable {
            get {
                return (Source == Enums.UserTypeEnum.UserType.USER && IsEditingUserObjectsEnabled);
            }
        }

        public RelationContraintRow() {

        }

        public RelationContraintRow(DataRowView row, bool isEditingUserObjectsEnabled)
            : base(row) {
            this.Source = Enums.UserTypeEnum.ObjectToType(row["source"]);            
            this.IsEditingUserObjectsEnabled = isEditingUserObjectsEnabled;
        }

        /// <summary>
        /// Builds a row with no data, so Source stays null and IsEditable is false.
        /// </summary>
        public RelationContraintRow(bool isEditingUserObjectsEnabled) {
            this.IsEditingUserObjectsEnabled = isEditingUserObjectsEnabled;
        }

        /// <summary>
        /// If the row is editable and not pending addition, it returns true. If it is not editable,
        /// it returns true only when its status is Deleted. For example, an editable row marked
        /// ForAdding gives false.
        /// </summary>
        public bool CanBeDeleted() {
            if (IsEditable && RowState != Enums.ManagingRowsEnum.ManagingRows.ForAdding) {
                return true;
            }
            else if (!IsEditable && Status == SynchronizeStateEnum.SynchronizeState.Deleted)
                return true;
            else {
                return false;
            }
        }
    }
}
