/*
 * Connects the DevExpress editors of an add/edit database form to a DatabaseRow. It shows only the
 * Oracle or the SQL Server group for the chosen type and marks empty required fields through its
 * own DXErrorProvider. It builds a row from the editors to test a connection, and inserts or
 * updates a row through the metadata server. The constructor picks add or edit mode from whether
 * an id is given; in edit mode it loads the stored row, fills the editors and locks the dbms
 * choice. The selected type is shared state, set at construction or by the dbms handler and read
 * by validation, TestConnection and SaveDatabase.
 */
using Brivitro.Classes.Synch;
using Brivitro.Tools.Pannels;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Brivitro.Classes.DatabaseManagement
{
    public class DatabaseAddEditChecks
    {
        /// <summary>
        /// In add mode an empty new row; in edit mode the stored row. TestConnection reads its
        /// Title and Id and resets its sync state; SaveDatabase's parameter of the same name hides
        /// this field.
        /// </summary>
        private DatabaseRow databaseRow;
        private DXErrorProvider addDBErrorProvider;
        /// <summary>
        /// True when no id was given; it decides Insert or Update and which handlers the
        /// constructor hooks.
        /// </summary>
        private bool isDBAdded;
        private TextEdit hostTextEdit;
        private TextEdit serviceNameTextEdit;
        private TextEdit portTextEdit;       
        private TextEdit databaseNameTextEdit;
        private TextEdit schemaTextEdit;
        private LookUpEdit authenticationLookUpEdit;
        private LookUpEdit dbmsLookUpEdit;
        private LayoutControlItem oracleLayoutControlItem;
        private LayoutControlItem sqlServerLayoutControlItem;

        private TextEdit sqlServerLoginTextEdit;
        private TextEdit sqlServerPasswordTextEdit;
        private TextEdit oracleLoginTextEdit;
        private TextEdit oraclePasswordTextEdit;
        private CheckEdit oracleSavePasswordCheckEdit;
        private CheckEdit sqlServerSavePasswordCheckEdit;
        private CheckEdit useDifferentSchemaCheckEdit;
        /// <summary>
        /// Stays null in add mode until a dbms is picked. Null matches neither type, so validation
        /// checks only host and dbms, and TestConnection's switch leaves dbRow as the caller passed
        /// it.
        /// </summary>
        private DatabaseTypeEnum.DatabasetType? selectedDatabaseType;
        
        public DatabaseAddEditChecks(int? databaseId, LayoutControlItem oracleLayoutControlItem, LayoutControlItem sqlServerLayoutControlItem,
            TextEdit hostTextEdit, TextEdit serviceNameTextEdit, TextEdit portTextEdit, TextEdit databaseNameTextEdit, TextEdit schemaTextEdit, LookUpEdit authenticationLookUpEdit,
            TextEdit sqlServerLoginTextEdit, TextEdit sqlServerPasswordTextEdit, TextEdit oracleLoginTextEdit, TextEdit oraclePasswordTextEdit, LookUpEdit dbmsLookUpEdit,
            CheckEdit oracleSavePasswordCheckEdit, CheckEdit sqlServerSavePasswordCheckEdit, CheckEdit useDifferentSchemaCheckEdit)
        {
            if (!databaseId.HasValue)
            {
                isDBAdded = true;
                selectedDatabaseType = null;
                databaseRow = new DatabaseRow();
            }
            else
            {
                isDBAdded = false;
                // adding as edit
                databaseRow = new DatabaseRow(Data.MetadataServer.DB.database.GetDataById(databaseId.Value), false);
                // Fixed for the whole edit session, because the dbms editor is made read-only
                // below.
                selectedDatabaseType = databaseRow.TypeGeneral;
            }
            this.oracleLayoutControlItem = oracleLayoutControlItem;
            this.sqlServerLayoutControlItem = sqlServerLayoutControlItem;
            addDBErrorProvider = new DXErrorProvider();
            this.hostTextEdit = hostTextEdit;
            this.serviceNameTextEdit = serviceNameTextEdit;
            this.portTextEdit = portTextEdit;
            this.databaseNameTextEdit = databaseNameTextEdit;
            this.schemaTextEdit = schemaTextEdit;
            this.authenticationLookUpEdit = authenticationLookUpEdit;
            this.sqlServerLoginTextEdit = sqlServerLoginTextEdit;
            this.sqlServerPasswordTextEdit = sqlServerPasswordTextEdit;
            this.useDifferentSchemaCheckEdit = useDifferentSchemaCheckEdit;
            this.oracleLoginTextEdit = oracleLoginTextEdit;
            this.oraclePasswordTextEdit = oraclePasswordTextEdit;
            this.oracleSavePasswordCheckEdit = oracleSavePasswordCheckEdit;
            this.sqlServerSavePasswordCheckEdit = sqlServerSavePasswordCheckEdit;
            this.dbmsLookUpEdit = dbmsLookUpEdit;
            this.dbmsLookUpEdit.Properties.DataSource = Data.MetadataServer.DatabaseTypes.databaseTypesDataSource;
            // Sized to the table's row count so every database type is listed without scrolling.
            this.dbmsLookUpEdit.Properties.DropDownRows = (this.dbmsLookUpEdit.Properties.DataSource as System.Data.DataTable).Rows.Count;
            // Only add mode validates host, database name, service name and port as the user
            // types; in edit mode these fields are marked only by ValidateRequiredFields.
            if (isDBAdded)
            {
                // adding
                dbmsLookUpEdit.EditValueChanged += dbmsLookUpEdit_EditValueChanged;
                hostTextEdit.EditValueChanged += hostTextEdit_EditValueChanged;
                
                // on adding hide fields
                oracleLayoutControlItem.Visibility = LayoutVisibility.Never;
                sqlServerLayoutControlItem.Visibility = LayoutVisibility.Never;
                // errors
                databaseNameTextEdit.EditValueChanged += databaseNameTextEdit_EditValueChanged;
                serviceNameTextEdit.EditValueChanged += serviceNameTextEdit_EditValueChanged;
                portTextEdit.EditValueChanged += portTextEdit_EditValueChanged;
            }
            else
            {
                // Edit mode locks the dbms choice and shows just the stored type's group.
                DisableFieldWhenSynchronizing();
                HideOtherTypeFields(selectedDatabaseType);
            }
            // With && binding tighter than ||, this holds when adding or when editing a SQL Server
            // row; the check at the next if works the same way for Oracle.
            if (!isDBAdded &&
               (selectedDatabaseType == DatabaseTypeEnum.DatabasetType.SqlServer)
               || isDBAdded)
            {
                //fill authentication data source
                Authentication.SetAuthenticationDataSource(this.authenticationLookUpEdit);
                authenticationLookUpEdit.EditValueChanged += authenticationLookUpEdit_EditValueChanged;
            }
            if(!isDBAdded &&
              (selectedDatabaseType==DatabaseTypeEnum.DatabasetType.Oracle)
              || isDBAdded)
            {
                //disable schema edit
                this.useDifferentSchemaCheckEdit.EditValueChanged += useDifferentSchemaCheckEdit_EditValueChanged;
            }
            // Values are filled after the handlers are hooked, so filling can fire them, for
            // example enabling or disabling the SQL Server login fields or toggling schema
            // read-only.
            if(databaseId.HasValue)
            {
                ReadValues(databaseRow);
            }
            // Runs last so the form opens with no error marks, including any raised by handlers
            // while ReadValues filled the editors.
            this.Clear();
        }

        private void ReadValues(DatabaseRow databaseRow)
        {
            if (databaseRow != null)
            {
                //general
                dbmsLookUpEdit.EditValue = DatabaseTypeEnum.TypeToString(databaseRow.TypeGeneral);
                hostTextEdit.Text = databaseRow.Host;
                // This converted password sets the SQL Server password text and both save-password
                // boxes; the Oracle password editor gets the row's Password directly.
                string password = PrepareValue.ToString(databaseRow.Password);
                // db specific
                switch (databaseRow.TypeGeneral)
                {
                    case DatabaseTypeEnum.DatabasetType.SqlServer:
                        databaseNameTextEdit.Text = databaseRow.Name;
                        authenticationLookUpEdit.EditValue = databaseRow.WindowsAutentication ? Authentication.windowsAuthentcationIndex
                            : Authentication.sqlServerAuthentcationIndex;
                        sqlServerLoginTextEdit.Text = databaseRow.User;
                        sqlServerPasswordTextEdit.Text = password;
                        // Checked exactly when a password is stored: a null or empty one leaves it
                        // unchecked.
                        sqlServerSavePasswordCheckEdit.Checked = string.IsNullOrEmpty(password) ? false : true;
                        break;

                    case DatabaseTypeEnum.DatabasetType.Oracle:
                        serviceNameTextEdit.Text = databaseRow.ServiceName;
                        portTextEdit.Text = PrepareValue.ToString(databaseRow.Port);
                        // For Oracle the row's Name holds the schema.
                        schemaTextEdit.Text = databaseRow.Name;
                        oracleLoginTextEdit.Text = databaseRow.User;
                        oraclePasswordTextEdit.Text = databaseRow.Password;
                        // An Oracle row must carry a UseDifferentSchema value, because .Value on a
                        // null one throws InvalidOperationException.
                        useDifferentSchemaCheckEdit.Checked = databaseRow.UseDifferentSchema.Value;
                        oracleSavePasswordCheckEdit.Checked = string.IsNullOrEmpty(password) ? false : true;
                        break;
                }
            }
        }

        private void DisableFieldWhenSynchronizing()
        {
            // Only the dbms choice is locked; host and type-specific fields stay editable.
            dbmsLookUpEdit.Properties.ReadOnly = true;
        }
                
        private void useDifferentSchemaCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The schema editor is editable only while the box is checked; unchecked,
            // TestConnection uses the Oracle login as the schema.
            schemaTextEdit.Properties.ReadOnly = !useDifferentSchemaCheckEdit.Checked;
        }

        private void dbmsLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // A null value is ignored, so the previous type and its visible group stay as they
            // were.
            if (dbmsLookUpEdit.EditValue != null)
            {
                // needed to recheck for password save check
                selectedDatabaseType = DatabaseTypeEnum.StringToType(dbmsLookUpEdit.EditValue as string);                
                HideOtherTypeFields(selectedDatabaseType);
            }
        }

        private void HideOtherTypeFields(DatabaseTypeEnum.DatabasetType? databasetType)
        {
            // A null type, or any type other than these two, hides both groups.
            switch (databasetType)
            {
                case DatabaseTypeEnum.DatabasetType.Oracle:
                    oracleLayoutControlItem.Visibility = LayoutVisibility.Always;
                    sqlServerLayoutControlItem.Visibility = LayoutVisibility.Never;
                    break;

                case DatabaseTypeEnum.DatabasetType.SqlServer:
                    oracleLayoutControlItem.Visibility = LayoutVisibility.Never;
                    sqlServerLayoutControlItem.Visibility = LayoutVisibility.Always;
                    break;

                default:
                    oracleLayoutControlItem.Visibility = sqlServerLayoutControlItem.Visibility = LayoutVisibility.Never;
                    break;
            }
        }

        #region helper functions

        public void Clear()
        {
            // Removes every error mark this provider has set.
            addDBErrorProvider.ClearErrors();
        }
        #endregion

        #region validation

        /// <summary>
        /// Each of these handlers re-checks a single field when it changes, passing a name for that
        /// field to ValidateFields.
        /// </summary>
        private void hostTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFields.IsTextEditNotEmptyRaiseError(hostTextEdit, addDBErrorProvider, "host");
        }

        private void serviceNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFields.IsTextEditNotEmptyRaiseError(serviceNameTextEdit, addDBErrorProvider, "service name");
        }
        private void portTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFields.IsTextEditNotEmptyRaiseError(portTextEdit, addDBErrorProvider, "port");
        }
        private void databaseNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFields.IsTextEditNotEmptyRaiseError(databaseNameTextEdit, addDBErrorProvider, "database");
        }
        private void authenticationLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateFields.IsTextEditNotEmptyRaiseError(authenticationLookUpEdit, addDBErrorProvider, "authentication");
            // Windows authentication disables the SQL Server login and password editors but keeps
            // their text, and TestConnection still passes that text into the row.
            if (Authentication.IsWindowsAuthentication(authenticationLookUpEdit))
            {
                sqlServerLoginTextEdit.Enabled = sqlServerPasswordTextEdit.Enabled = false;                
            }
            else
            {
                sqlServerLoginTextEdit.Enabled = sqlServerPasswordTextEdit.Enabled = true;                
            }
        }
        #endregion

        #region validation
        /// <summary>
        /// Runs every check instead of stopping at the first failure, so all empty fields are
        /// marked at once, and returns true only if none failed.
        /// </summary>
        private bool ValidateRequiredFields()
        {
            bool isValid = true;

            //host is required always
            if (!ValidateFields.IsTextEditNotEmptyRaiseError(hostTextEdit, addDBErrorProvider, "host")) isValid = false;

            // dbms only required on adding
            if (isDBAdded)
            {
                if (!ValidateFields.IsTextEditNotEmptyRaiseError(dbmsLookUpEdit, addDBErrorProvider, "dbms")) isValid = false;
            }

            //check only selected type
            if (selectedDatabaseType == DatabaseTypeEnum.DatabasetType.SqlServer)
            {
                if (!ValidateFields.IsTextEditNotEmptyRaiseError(authenticationLookUpEdit, addDBErrorProvider, "authentication")) isValid = false;
                if (!ValidateFields.IsTextEditNotEmptyRaiseError(databaseNameTextEdit, addDBErrorProvider, "database")) isValid = false;
            }
            else if(selectedDatabaseType == DatabaseTypeEnum.DatabasetType.Oracle)
            {
                if (!ValidateFields.IsTextEditNotEmptyRaiseError(serviceNameTextEdit, addDBErrorProvider, "service name")) isValid = false;
                if (!ValidateFields.IsTextEditNotEmptyRaiseError(portTextEdit, addDBErrorProvider, "port")) isValid = false;
            }

            return isValid;
        }
        #endregion

        /// <summary>
        /// Stores the given row, withholding the password when the selected type's save-password
        /// box is unchecked. The password is nulled only for the Insert or Update and then put
        /// back, so the caller's row keeps it afterwards. Example: Oracle, box unchecked, password
        /// "x": stored with null, returned with "x". With no selected type, the password is stored
        /// as it is.
        /// </summary>
        public void SaveDatabase(ref DatabaseRow databaseRow)
        {
            string password = databaseRow.Password;
            bool deletePassword = false;
            if (    (selectedDatabaseType == DatabaseTypeEnum.DatabasetType.SqlServer && !sqlServerSavePasswordCheckEdit.Checked) //is not to save sql server password
                 || (selectedDatabaseType == DatabaseTypeEnum.DatabasetType.Oracle && !oracleSavePasswordCheckEdit.Checked)) //is not to save oracle password
            {
                databaseRow.Password = null;
                deletePassword = true;
            }
            // Adding inserts a new row; editing updates the stored one.
            if (isDBAdded)
            {
                Data.MetadataServer.DB.database.Insert(databaseRow);
            }
            else
            {
                Data.MetadataServer.DB.database.Update(databaseRow);
            }
            if(deletePassword)
            {
                databaseRow.Password = password;
            }
        }

        public bool TestConnection(ref DatabaseRow dbRow)
        {
            // check required fields and if invalid show error            
            if(!ValidateRequiredFields())
            {
                // Failed validation stops here, before any row is built or any connection is
                // tried.
                CustomMessageBox.CustomMessageBoxForm.Show("Required fields are not filled in.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    null, 1);
                return false;
            }
            // building db row
            StringBuilder titleComposed = new StringBuilder();
            // In edit mode the stored title is kept unchanged, and the field row's sync state is
            // reset to New.
            if (!isDBAdded)
            {
                titleComposed.Append(databaseRow.Title);
                databaseRow.ConnectAndSynchronizeState = SynchConnectStateEnum.SynchConnectStateType.New;
            }
            switch (selectedDatabaseType)
            {
                case DatabaseTypeEnum.DatabasetType.Oracle:
                    // The schema comes from the schema editor only when a different schema is
                    // chosen; otherwise the login name serves as the schema.
                    string database = useDifferentSchemaCheckEdit.Checked ? schemaTextEdit.Text : oracleLoginTextEdit.Text;
                    if (isDBAdded)
                    {
                        // New Oracle rows get the title schema@host, e.g. schema "HR" and host
                        // "db1" give "HR@db1".
                        titleComposed.Append(database).Append("@").Append(hostTextEdit.Text);
                    }
                    // The Id comes from the field row, so a test in edit mode targets the stored
                    // database's id.
                    dbRow = new DatabaseRow(selectedDatabaseType, database, titleComposed.ToString(), hostTextEdit.Text, oracleLoginTextEdit.Text, oraclePasswordTextEdit.Text,
                        portTextEdit.Text, serviceNameTextEdit.Text, databaseRow.Id, useDifferentSchemaCheckEdit.Checked);
                    break;

                case DatabaseTypeEnum.DatabasetType.SqlServer:
                    if (isDBAdded)
                    {
                        // New SQL Server rows get the title database@host, e.g. "Sales@srv01".
                        titleComposed.Append(databaseNameTextEdit.Text).Append("@").Append(hostTextEdit.Text);
                    }
                    dbRow = new DatabaseRow(selectedDatabaseType, databaseNameTextEdit.Text, titleComposed.ToString(), hostTextEdit.Text, sqlServerLoginTextEdit.Text, sqlServerPasswordTextEdit.Text,
                        Authentication.IsWindowsAuthentication(authenticationLookUpEdit), databaseRow.Id);
                    break;                
            }
            // db created

            //test connection
            string result = dbRow.TryConnection();
            // An empty result means the connection opened; the test then succeeds only if a server
            // version can be read.
            if(string.IsNullOrEmpty(result))
            {
                return dbRow.GetVersion().HasValue;                
            }
            else
            {                
                // Any non-empty result is shown to the user as the error text.
                CustomMessageBox.CustomMessageBoxForm.Show(result, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    null, 1);                
                return false;
            }            
        }        
    }
}
