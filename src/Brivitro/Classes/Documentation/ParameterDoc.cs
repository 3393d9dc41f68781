/*
 * Represents one parameter of a documented procedure, adding the row's data type and an icon to
 * what the base ObjectDoc reads from the row. GetParameters loads every parameter row for a
 * procedure id, builds a ParameterDoc from each and returns them in a BindingList for binding. If
 * loading fails, it shows an error box and returns null.
 */
using Brivitro.Data.MetadataServer;
using Brivitro.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.Classes.Documentation
{
    public class ParameterDoc : ObjectDoc
    {
        #region properties
        private string datatype;
        public string DataType
        {
            get
            {
                return datatype;
            }
            set
            {
                datatype = value;
            }
        }
        private System.Drawing.Bitmap icon;
        public System.Drawing.Bitmap Icon
        {
            get
            {
                return icon;
            }
            set { icon = value; }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Leaves DataType and Icon null.
        /// </summary>
        public ParameterDoc() { }

        public ParameterDoc(DataRow row) : base(row, true)
        {
            DataType = PrepareValue.ToString(row["datatype"]);
            Icon = Brivitro.Tools.Icons.SetIconDoc(row, ObjectTypeEnum.ObjectType.Parameter, false);
        }
        #endregion

        #region static methods
        public static BindingList<ParameterDoc> GetParameters(int procedureId)
        {
            try
            {
                var parameters = DB.parameter.GetDataByProcedureDoc(procedureId);
                var enumerationResult =
                    (from parameter in parameters.Table.AsEnumerable()
                     select new ParameterDoc(parameter));
                // The query is deferred, so the row constructors run here inside the try, and a
                // failure in any row is caught below.
                List<ParameterDoc> list = new List<ParameterDoc>(enumerationResult);
                return new BindingList<ParameterDoc>(list);
            }
            catch (Exception ex)
            {
                CustomMessageBox.CustomMessageBoxForm.Show("Error while getting parameters from the procedure. Details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Callers must handle null, which means the load failed; an empty list means no
                // parameters.
                return null;
            }
        }
        #endregion
    }
}
