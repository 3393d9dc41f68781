/*
 * Handles editing and saving of one table's metadata in the table panel: its title, description,
 * module, columns, triggers, unique constraints and relations. Master grids for relations,
 * constraints and triggers drive detail panels. Focusing a row rebuilds the detail from that row's
 * Columns list or Definition. Edits mark the row and its tab page as modified. Changed rows in the
 * bound BindingLists and the deleted*Rows lists are written by Save in a fixed order: table,
 * columns, triggers, constraints, relations. Each stage reports progress on success, and the
 * shared Edit state is reset only when every stage succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Brivitro.Classes;
using Brivitro.Tools.Pannels;
using Brivitro.Tools;
using DevExpress.XtraEditors;
using Brivitro.Data;
using Brivitro.Classes.Synch;
using Brivitro.Data.MetadataServer;
using Brivitro.Data.EventArgsDef;
using static Brivitro.Classes.ObjectTypeEnum;
using CustomMessageBox;
using Brivitro.Classes.CommonFunctionsForPanels;
using Brivitro.Enums;
using Brivitro.MenuTree;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brivitro.UserControls
{
    public partial class TableUserControl
    {
        /// <summary>
        /// Puts the relation detail panel in its empty state: both table pickers locked and blank,
        /// and no column pairs shown. RefreshRelationDetailPanel uses it when no relation has
        /// focus.
        /// </summary>
        public void ClearRelationDetailPanel()
        {
            tableRelationsPrimaryKeyTableLookUpEdit.Properties.ReadOnly = true;
            tableRelationsForeignKeyTableLookUpEdit.Properties.ReadOnly = true;
            tableRelationsPrimaryKeyTableLookUpEdit.EditValue = null;
            tableRelationsForeignKeyTableLookUpEdit.EditValue = null;
            tableRelationsColumnsGrid.DataSource = null;
        }

        /// <summary>
        /// Rebuilds the relation detail panel from the focused relation. A new relation starts with
        /// this table on the FK side and no PK table chosen. An existing relation shows its stored
        /// tables and loads each side's columns into the pair editors.
        /// </summary>
        public void RefreshRelationDetailPanel()
        {
            RelationRow row = GetFocusedRelationRow();
            if (row != null)
            {
                if (row.RowState == ManagingRowsEnum.ManagingRows.ForAdding)
                {
                    // For a new relation only the PK table can be picked, and -1 stands for none
                    // picked yet. selectFKTable and selectPKTable also write these ids into the
                    // focused row and load the column lookups.
                    tableRelationsPrimaryKeyTableLookUpEdit.Properties.ReadOnly = false;
                    tableRelationsForeignKeyTableLookUpEdit.Properties.ReadOnly = true;
                    tableRelationsPrimaryKeyTableLookUpEdit.EditValue = -1;
                    tableRelationsForeignKeyTableLookUpEdit.EditValue = tableId;
                    selectFKTable(tableId);
                    selectPKTable(-1);
                }
                else
                {
                    // A relation that is not editable gets both table pickers locked.
                    if (!row.IsEditable)
                    {
                        tableRelationsPrimaryKeyTableLookUpEdit.Properties.ReadOnly = true;
                        tableRelationsForeignKeyTableLookUpEdit.Properties.ReadOnly = true;
                    }
                    else
                    {
                        // The side that refers to this table stays locked and the other side can
                        // be changed. For a relation of a table to itself, e.g. tableId 7 with
                        // PKTableId 7 and FKTableId 7, both tests pass and the second one wins,
                        // leaving the PK picker editable and the FK picker locked.
                        if ((row.IsEditable) && (row.PKTableId == (tableId)))
                        {
                            tableRelationsPrimaryKeyTableLookUpEdit.Properties.ReadOnly = true;
                            tableRelationsForeignKeyTableLookUpEdit.Properties.ReadOnly = false;
                        }
                        if ((row.IsEditable) && (row.FKTableId == (tableId)))
                        {
                            tableRelationsForeignKeyTableLookUpEdit.Properties.ReadOnly = true;
                            tableRelationsPrimaryKeyTableLookUpEdit.Properties.ReadOnly = false;
                        }
                    }
                    tableRelationsPrimaryKeyTableLookUpEdit.EditValue = row.PKTableId;
                    // Each pair editor lists only the columns of the table on its own side,
                    // fetched by that table's id.
                    tablesRelationsPkColumnsRepositoryItemLookUpEdit.DataSource = DB.column.GetDataByTable(row.PKTableId);
                    tableRelationsForeignKeyTableLookUpEdit.EditValue = row.FKTableId;
                    tablesRelationsFkColumnsRepositoryItemLookUpEdit.DataSource = DB.column.GetDataByTable(row.FKTableId);
                }
                // Column pairs follow the relation's IsEditable flag, which is applied to each
                // visible column of the pair grid.
                tableRelationsColumnsGrid.DataSource = row.Columns;
                for (int i = 0; i < tableRelationsColumnsGridView.VisibleColumns.Count; i++)
                    tableRelationsColumnsGridView.VisibleColumns[i].OptionsColumn.AllowEdit = row.IsEditable;
            }
            else
            {
                ClearRelationDetailPanel();
            }
        }

        private void tableRelationsListGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshRelationDetailPanel();
        }

        /// <summary>
        /// Loads the FK column choices for the given table and stores the table id on the focused
        /// relation.
        /// </summary>
        private void selectFKTable(int tableId)
        {
            tablesRelationsFkColumnsRepositoryItemLookUpEdit.DataSource = DB.column.GetDataByTable(tableId);
            GetFocusedRelationRow().FKTableId = tableId;
        }

        /// <summary>
        /// Does the same for the PK side, then redraws the focused master row so its PK table cell
        /// shows the new id.
        /// </summary>
        private void selectPKTable(int tableId)
        {
            tablesRelationsPkColumnsRepositoryItemLookUpEdit.DataSource = DB.column.GetDataByTable(tableId);
            GetFocusedRelationRow().PKTableId = tableId;
            tableRelationsGridView.RefreshRow(tableRelationsGridView.FocusedRowHandle);
        }

        /// <summary>
        /// A picked PK table is passed to selectPKTable; a null value from a cleared editor is
        /// ignored.
        /// </summary>
        private void tableRelationsPrimaryKeyTableLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (tableRelationsPrimaryKeyTableLookUpEdit.EditValue != null)
                selectPKTable(Convert.ToInt32(tableRelationsPrimaryKeyTableLookUpEdit.EditValue));
        }

        /// <summary>
        /// Choosing another PK table discards all column pairs and marks the relation modified.
        /// Pairs chosen against the previous PK table would not match the new table's columns.
        /// </summary>
        private void tableRelationsPrimaryKeyTableLookUpEdit_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Nothing happens when the drop-down closes without accepting, when the same table is
            // picked again, or when no relation has focus. E.g. with PK table 12 shown, choosing
            // 12 again keeps the pairs, while choosing 15 clears them.
            if (!e.AcceptValue || PrepareValue.ToInt(e.Value) == PrepareValue.ToInt(tableRelationsPrimaryKeyTableLookUpEdit.EditValue)
                || GetFocusedRelationRow() == null)
                return;
            RelationRow row = SetWholePageAndFocusedRelationAsModified();
            row.ClearColumn();
            // Rebinding makes the grid show the emptied pair list.
            tableRelationsColumnsGrid.DataSource = row.Columns;
        }

        /// <summary>
        /// FK counterpart of the PK handler; a null value is ignored.
        /// </summary>
        private void tableRelationsForeignKeyTableLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (tableRelationsForeignKeyTableLookUpEdit.EditValue != null)
                selectFKTable(Convert.ToInt32(tableRelationsForeignKeyTableLookUpEdit.EditValue));
        }

        /// <summary>
        /// Any edit in the pair grid marks the relation and its tab as modified, then calls
        /// AddEmptyColumn on the focused relation.
        /// </summary>
        private void tableRelationsColumnsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            SetWholePageAndFocusedRelationAsModified().AddEmptyColumn();
        }

        /// <summary>
        /// A new relation needs a non-empty "name" cell; the helper raises its own error when the
        /// cell is empty.
        /// </summary>
        private bool IsNewRelationValid(int rowHandle)
        {
            return ValidateFields.IsGridFieldNotEmptyRaiseError(tableRelationsGridView, rowHandle, "name", "relation name");
        }

        /// <summary>
        /// Any edit in the relation list marks the focused relation and the relations tab as
        /// modified.
        /// </summary>
        private void tableRelationsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            SetWholePageAndFocusedRelationAsModified();
        }


        private void tableRelationsColumnsGrid_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // While a cell editor is open, Delete acts on the text being edited, not on rows.
            // Pairs of a relation read from the DBMS stay as they are.
            if (e.KeyCode == Keys.Delete && !tableRelationsColumnsGridView.IsEditing
                && GetFocusedRelationRow() != null && GetFocusedRelationRow().IsEditable)
            {
                int[] selectedRows = tableRelationsColumnsGridView.GetSelectedRows();
                if (selectedRows.Count() > 0)
                {
                    RelationRow row = SetWholePageAndFocusedRelationAsModified();
                    RelationColumnRow relationColumnRow;
                    // Rows are removed from the last selected handle to the first, so each removal
                    // leaves the handles still to be visited unchanged. Rows in the ForAdding
                    // state are left in place.
                    for (int i = selectedRows.Count() -1 ; i >= 0; i--)
                    {
                        relationColumnRow = (tableRelationsColumnsGridView.GetRow(selectedRows[i]) as RelationColumnRow);
                        if (!(relationColumnRow.RowState == Brivitro.Enums.ManagingRowsEnum.ManagingRows.ForAdding))
                            row.Columns.Remove(relationColumnRow);
                    }
                }
            }
        }

        private void tableRelationsListGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Fills the unbound icon column with the relation icon.
            Icons.SetIcon(e, iconTableRelationsGridColumn, ObjectType.Relation);
        }

        private void tableRelationsListGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The description cell is editable only when the licence allows it. Every other cell
            // follows the focused relation's IsEditable flag.
            e.Cancel = tableRelationsGridView.FocusedColumn.Equals(descriptionTableRelationsGridColumn) ?
                    !Licence.IsTableRelationsDescriptionEditable :
                    !GetFocusedRelationRow().IsEditable;
        }

        private void tableRelationsListGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Modified rows get their colour first, and the bold rule below is applied on top.
            RelationsConstrains.SetModifiedObjectRowColor(tableRelationsGridView, e);

            if (e.Column.Equals(fkTableTableRelationsGridColumn) || e.Column.Equals(pkTableTableRelationsGridColumn))
            {
                RelationRow row = (tableRelationsGridView.GetRow(e.RowHandle) as RelationRow);
                // Bold marks the side that is this table. E.g. with tableId 7, a row with
                // PKTableId 7 and FKTableId 3 shows its PK table cell in bold and its FK table
                // cell in normal weight.
                if ((row.PKTableId == tableId && e.Column.Equals(pkTableTableRelationsGridColumn)) || (row.FKTableId == tableId && e.Column.Equals(fkTableTableRelationsGridColumn)))
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        private void tableRelationsColumnsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Colours modified rows in the pair grid.
            RelationsConstrains.SetModifiedColumnRowColor(tableRelationsColumnsGridView, e);
        }



        /// <summary>
        /// Writes every part of the table to the repository and returns true only if all parts
        /// succeeded. A failing stage does not stop later stages; it only sets changesErrorOccured.
        /// Tab titles of the stages that did succeed are still reset. When the repository version
        /// check fails, nothing is written and false is returned.
        /// </summary>
        public bool Save()
        {
            bool changesErrorOccured = false;

            //if there is a new version in repository then stop
            if (!Licenses.CheckRepositoryVersion())
                changesErrorOccured = true;
            else
            {

                // The progress bar is set up for five steps, one for each stage below that reports
                // on success.
                if (this.InitializeSavingProgressBarEvent != null)
                    this.InitializeSavingProgressBarEvent(null, new InitializeSavingProgressEventArgs(5));

                // Update returns 0 on success. The edited flag is then cleared and the tree node
                // shows the new title.
                if (DB.table.Update(tableId, tableTitleTextEdit.Text, PrepareValue.GetHtmlText(tabHtmlUserControl), tableModuleCheckedCommoBoxEdit.EditValue as string) == 0)
                {
                    isTableEdited = false;
                    DBTreeMenu.RefeshNodeTitle((int)databaseId, tableTitleTextEdit.Text, ObjectType.Table, name, schema, databasetType);
                    UpdateSavingProgressEventCall();
                }
                else
                {
                    changesErrorOccured = true;
                }

                // Commits an open cell editor so its value is part of the column update.
                tableColumnsGridView.CloseEditor();
                if (CommonFunctionsDatabase.UpdateColumns(tableColumnsGrid) == 0)
                {
                    CommonFunctionsPanels.SetTabPageTitle(false, this.tableColumnListXtraTabPage);
                    UpdateSavingProgressEventCall();
                }
                else
                    changesErrorOccured = true;

                if (UpdateTriggers())
                {
                    CommonFunctionsPanels.SetTabPageTitle(false, this.tableTriggersXtraTabPage);
                    UpdateSavingProgressEventCall();
                }
                else
                    changesErrorOccured = true;


                if (UpdateUniqueConstraints())
                {
                    CommonFunctionsPanels.SetTabPageTitle(false, this.tableConstraintsXtraTabPage);
                    UpdateSavingProgressEventCall();
                }
                else
                    changesErrorOccured = true;

                if (UpdateRelations())
                {
                    CommonFunctionsPanels.SetTabPageTitle(false, this.tableRelationsXtraTabPage);
                    UpdateSavingProgressEventCall();
                }
                else
                    changesErrorOccured = true;


                // Only a fully successful save resets Edit, so after a partial failure the panel
                // still counts as changed.
                if (!changesErrorOccured)
                {
                    Edit.SetUnchanged();
                }
            }
            return !changesErrorOccured;
        }

        /// <summary>
        /// Saves unique constraints: stored deletions first, then an insert or update for each
        /// changed row. Returns false on any non-zero result, or shows the error and returns false
        /// on an exception.
        /// </summary>
        private bool UpdateUniqueConstraints()
        {
            try
            {
                // Both editors are closed so pending values in the column grid and the constraint
                // grid reach their rows.
                tableConstraintsColumnGridView.CloseEditor();
                tableConstraintsGridView.CloseEditor();

                bool succeeded = Data.MetadataServer.DB.constraint.Delete(deletedUniqueConstraintRows) == 0;

                // Only rows whose state is not Unchanged and whose Name is non-empty are written.
                List<UniqueConstraintRow> uniqueConstraintsToUpdate = (tableConstraintsGrid.DataSource as BindingList<UniqueConstraintRow>).Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged && !string.IsNullOrEmpty(x.Name)).ToList();

                // &= does not short-circuit, so the remaining rows are still written after one
                // fails. succeeded ends true only if the delete and every write returned 0.
                uniqueConstraintsToUpdate.ForEach(x => succeeded &= Data.MetadataServer.DB.constraint.InsertUpdate(x) == 0);
                // Reloads the list from the repository after writing; after a failure the edits
                // stay on the page.
                if (succeeded)
                    RefreshContraintsTable();

                return succeeded;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show("Error while updating constraints: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves relations the same way as constraints: deletions first, then each changed, named
        /// relation. The relation list is reloaded only on full success.
        /// </summary>
        private bool UpdateRelations()
        {
            try
            {
                tableRelationsColumnsGridView.CloseEditor();
                tableRelationsGridView.CloseEditor();

                bool succeeded = Data.MetadataServer.DB.relation.Delete(deletedRelationsRows) == 0;
                // Unchanged rows and rows with an empty Name are skipped.
                List<RelationRow> relationsToUpdate = (tableRelationsGrid.DataSource as BindingList<RelationRow>).Where(x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged && !string.IsNullOrEmpty(x.Name)).ToList();

                // As with constraints, every row is written even after a failure, and any non-zero
                // result makes succeeded false.
                relationsToUpdate.ForEach(x => succeeded &= Data.MetadataServer.DB.relation.InsertUpdate(x) == 0);
                if (succeeded)
                    RefeshRelationsTable();
                return succeeded;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(
                    "Error while updating relations: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves triggers: stored deletions first, then one update call for all changed rows. A
        /// failed delete returns false before the update runs and keeps the deletion list as it is.
        /// </summary>
        private bool UpdateTriggers()
        {
            try
            {
                tableTriggerGridView.CloseEditor();

                if (Data.MetadataServer.DB.trigger.Delete(deletedTriggersRows) != 0)
                    return false;
                // Only RowState filters here; unlike constraints and relations, there is no Name
                // check.
                List<TriggerRow> triggersToUpdate =
                    (tableTriggerGrid.DataSource as BindingList<TriggerRow>).Where(
                        x => x.RowState != ManagingRowsEnum.ManagingRows.Unchanged).ToList();

                // The deletion list is cleared once the deletions are stored; rows go back to
                // unchanged only when the update returns 0.
                deletedTriggersRows.Clear();
                if (DB.trigger.Update(triggersToUpdate) != 0)
                    return false;
                triggersToUpdate.ForEach(x => x.SetUnchanged());
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.Show(
                    "Error while updating triggers: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }

            return true;
        }


        private void UpdateSavingProgressEventCall()
        {
            // Raises the progress event with no sender or arguments, and only when a handler is
            // attached.
            if (UpdateSavingProgressEvent != null)
                UpdateSavingProgressEvent(null, null);
        }

        private void tabHtmlUserControl_HtmlChanged(object sender, EventArgs e)
        {
            // HTML, title, type and module edits only set isTableEdited; Save clears it after a
            // successful table update.
            this.isTableEdited = true;
        }

        void tableTitleTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.isTableEdited = true;
        }

        void tableTypeLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.isTableEdited = true;
        }

        void tableModuleLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.isTableEdited = true;
        }

        private void tableColumnsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only the columns tab title is marked here; the column values are read from the grid
            // when Save runs.
            CommonFunctionsPanels.SetTabPageTitle(true, this.tableColumnListXtraTabPage, Edit);
        }

        private void tableTriggerGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Marks the tab and the focused trigger, so UpdateTriggers, which filters on RowState,
            // includes the row.
            CommonFunctionsPanels.SetTabPageTitle(true, tableTriggersXtraTabPage, Edit);
            TriggerRow row = tableTriggerGridView.GetFocusedRow() as TriggerRow;
            row.SetModified();
        }

        //************
        //Icons
        //************
        private void tableColumnsGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Sets the column icon, then the key column's primary key icon.
            Icons.SetIcon(e, iconTableColumnsGridColumn, ObjectType.Column);
            Icons.SetColumnPKIcon(e, keyTableColumnsGridColumn);
        }

        //constraints
        private UniqueConstraintRow GetFocusedUniqueConstraintRow()
        {
            // Returns null when no row has focus or the focused row is not a UniqueConstraintRow.
            return tableConstraintsGridView.GetFocusedRow() as UniqueConstraintRow;
        }


        private void tableConstraintsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var row = GetFocusedUniqueConstraintRow();
            // The icon column's editability follows the focused constraint, but only while that
            // column has focus; ReadOnly is kept as the opposite of AllowEdit.
            if (row != null && tableConstraintsGridView.FocusedColumn.Equals(iconTableConstraintsGridColumn))
            {
                iconTableConstraintsGridColumn.OptionsColumn.AllowEdit = row.IsEditable;
                iconTableConstraintsGridColumn.OptionsColumn.ReadOnly = !iconTableConstraintsGridColumn.OptionsColumn.AllowEdit;
            }
            RefreshConstraintDetailPanel();
        }

        /// <summary>
        /// Unbinds the constraint column grid and locks its column id column.
        /// </summary>
        public void ClearConstraintsDetailPanel()
        {
            tableConstraintsColumnGrid.DataSource = null;
            tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit = false;
            tableConstraintColumnIdGridColumn.OptionsColumn.ReadOnly = !tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit;
        }

        /// <summary>
        /// Shows the focused constraint's columns. The column id column can be edited only for an
        /// editable constraint, otherwise the panel is cleared.
        /// </summary>
        private void RefreshConstraintDetailPanel()
        {
            UniqueConstraintRow row = GetFocusedUniqueConstraintRow();
            if (row != null)
            {
                tableConstraintsColumnGrid.DataSource = row.Columns;
                tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit = row.IsEditable;
                tableConstraintColumnIdGridColumn.OptionsColumn.ReadOnly = !tableConstraintColumnIdGridColumn.OptionsColumn.AllowEdit;
            }
            else
            {
                ClearConstraintsDetailPanel();
            }
        }

        private void tableConstraintsGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The description cell follows the licence flag; every other cell follows the focused
            // constraint's IsEditable.
            bool isEnabled = GetFocusedUniqueConstraintRow().IsEditable;
            e.Cancel = tableConstraintsGridView.FocusedColumn.Equals(descriptionTableConstraintsGridColumn) ?
                    !Licence.IsTableConstraintsDescriptionEditable :
                    !isEnabled;
        }

        /// <summary>
        /// Marks the constraints tab title as modified through the shared Edit state.
        /// </summary>
        private void SetConstraintPageAsModified()
        {
            CommonFunctionsPanels.SetTabPageTitle(true,
                                                  this.tableConstraintsXtraTabPage,
                                                  this.Edit);
        }

        private UniqueConstraintRow SetWholePageAndFocusedConstraintAsModified()
        {
            return SetWholePageAndGivenConstraintAsModified(GetFocusedUniqueConstraintRow());
        }

        /// <summary>
        /// Marks the given constraint and the constraints tab as modified and returns the same row
        /// so callers can chain on it.
        /// </summary>
        private UniqueConstraintRow SetWholePageAndGivenConstraintAsModified(UniqueConstraintRow editedConstraint)
        {
            editedConstraint.SetModified();
            SetConstraintPageAsModified();
            return editedConstraint;
        }

        private void tableConstraintsGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            SetWholePageAndFocusedConstraintAsModified();
            // After the row is marked, AddEmpty is given the bound list and this table's id.
            UniqueConstraintRow.AddEmpty(tableConstraintsGrid.DataSource as BindingList<UniqueConstraintRow>, this.tableId);
        }

        private void tableConstraintsColumnGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Edits in the constraint column grid mark the constraint, then call AddEmptyColumn on
            // it.
            SetWholePageAndFocusedConstraintAsModified().AddEmptyColumn();
        }

        private void tableConstraintsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            RelationsConstrains.SetModifiedObjectRowColor(tableConstraintsGridView, e);
        }

        private void tableConstraintsColumnGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            RelationsConstrains.SetModifiedColumnRowColor(tableConstraintsColumnGridView, e);
        }

        private void constraintMemoEdit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Any key pressed in the memo, including one that does not change the text, counts as
            // an edit of the focused constraint.
            SetWholePageAndFocusedConstraintAsModified();
        }

        private void tableConstraintsColumnGrid_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Delete removes the selected column rows of the focused constraint, but only when no
            // cell editor is open and CanBeDeleted allows it.
            if (e.KeyCode == Keys.Delete && !tableConstraintsColumnGridView.IsEditing)
            {
                UniqueConstraintRow constraintRow = GetFocusedUniqueConstraintRow();
                if (constraintRow.CanBeDeleted())
                {
                    int[] selectedRows = tableConstraintsColumnGridView.GetSelectedRows();
                    if (selectedRows.Count() > 0)
                    {
                        SetWholePageAndGivenConstraintAsModified(constraintRow);
                        UniqueConstraintColumnRow constraintColumnRow;
                        // Removal runs from the last selected handle to the first so the remaining
                        // handles stay valid; ForAdding rows are kept.
                        for (int i = selectedRows.Length - 1; i >= 0; i--)
                        {
                            constraintColumnRow = (tableConstraintsColumnGridView.GetRow(selectedRows[i]) as UniqueConstraintColumnRow);
                            if (!(constraintColumnRow.RowState == Brivitro.Enums.ManagingRowsEnum.ManagingRows.ForAdding))
                                constraintRow.Columns.Remove(constraintColumnRow);
                        }
                    }
                }
            }
        }
        //triggers
        private void tableTriggerGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Only the description column is gated, by the licence; other trigger cells are not
            // cancelled here.
            if (tableTriggerGridView.FocusedColumn.Equals(descriptionTableTriggersGridColumn))
            {
                e.Cancel = !Licence.IsTableTriggersDescriptionEditable;
            }
        }

        private void tableTriggerGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            Brivitro.Tools.Icons.SetIcon(e, iconTableTriggersGridColumn, ObjectType.Trigger);

        }

        private void tableTriggerGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshTriggerDetailPanel();
        }

        /// <summary>
        /// Reloads this table's triggers from the repository and drops pending deletions along with
        /// the old list.
        /// </summary>
        private void RefreshTriggersTable()
        {
            deletedTriggersRows.Clear();
            tableTriggerGrid.DataSource = DB.trigger.GetDataObjectByTableId(tableId);
            RefreshTriggerDetailPanel();
            CommonFunctionsPanels.SetBestFitForColumns(tableTriggerGridView);
        }

        private void RefreshTriggerDetailPanel()
        {
            TriggerRow row = (tableTriggerGridView.GetFocusedRow() as TriggerRow);
            // Shows the focused trigger's Definition, or clears the script box when no trigger has
            // focus.
            triggerScriptMemoEdit.Text = (row != null ? row.Definition : null);
        }

        private void ClearTriggersTable()
        {
            // Unbinds the trigger grid and drops pending deletions; the detail panel then shows no
            // script.
            deletedTriggersRows.Clear();
            tableTriggerGrid.DataSource = null;
            RefreshTriggerDetailPanel();
        }

        //POPUPS
        private void tableColumnsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The header context menu of each grid in this panel is trimmed by the same helper.
            CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableRelationsListGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
                CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }
        private void tableRelationsColumnsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
                CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableConstraintsGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
                CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableConstraintsColumnGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
                CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }
        private void tableTriggerGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
                CommonFunctionsPanels.HideOptionsInHeaderPopup(e);
        }

        private void tableTriggerGridView_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container only when managed resources are being
            // released, then lets the base class release its own.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
