/*
 * Keeps one shared two-row table of login methods, each with an id and a display name, and binds
 * it to DevExpress lookups. SetAuthenticationDataSource creates the table on first use and points
 * the lookup's value and display members at its columns. IsWindowsAuthentication then reads the
 * chosen id back from the lookup.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;

namespace Brivitro.Classes
{
    /// <summary>
    /// The ways of logging in to SQL Server, listed in the authentication lookups.
    /// </summary>
    public class Authentication
    {
        public static readonly int windowsAuthentcationIndex = 0;
        public static readonly int sqlServerAuthentcationIndex = 1;

        /// <summary>
        /// Shared by every lookup bound after it is created; null until the first bind or create
        /// call.
        /// </summary>
        public static DataTable authenticationDataSource;

        /// <summary>
        /// Each call replaces the static table, so earlier bindings keep the old instance.
        /// </summary>
        public static void CreateAuthenticationDataSource()
        {
            DataTable authentications = new DataTable();
            authentications.Columns.Add("id", typeof(int));
            authentications.Columns.Add("name", typeof(string));
            authentications.Rows.Add(windowsAuthentcationIndex, "Windows Authentication");
            authentications.Rows.Add(sqlServerAuthentcationIndex, "SQL Server Authentication");
            authenticationDataSource = authentications;
        }

        public static void SetAuthenticationDataSource(LookUpEdit lookUpEdit)
        {
            if (authenticationDataSource == null)
                CreateAuthenticationDataSource();
            lookUpEdit.Properties.ValueMember = "id";
            lookUpEdit.Properties.DisplayMember = "name";
            // One drop-down row per method, so the list shows both without scrolling.
            lookUpEdit.Properties.DropDownRows = authenticationDataSource.Rows.Count;
            lookUpEdit.Properties.DataSource = authenticationDataSource;
        }

        public static bool IsWindowsAuthentication(LookUpEdit lookUpEdit)
        {
            // An empty value, either null or DBNull, counts as not Windows. Any other value is
            // converted to int and compared with 0.
            return lookUpEdit.EditValue != null && !(lookUpEdit.EditValue is DBNull)
                && Convert.ToInt32(lookUpEdit.EditValue) == windowsAuthentcationIndex;
        }
    }
}
