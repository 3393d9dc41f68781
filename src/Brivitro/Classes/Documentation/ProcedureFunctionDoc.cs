/*
 * Documentation entry for a procedure or function, built from a DataRow; the one-argument
 * constructor rewrites Name using the row's title column.
 */
namespace Brivitro.Classes.Documentation
{
    public class ProcedureFunctionDoc : ObjectDoc
    {
        public ProcedureFunctionDoc(System.Data.DataRow row) :
            base(row, true)
        {
            Name = PrepareValue.CreateNameDisplayed(Name, row["title"]);
        }
        public ProcedureFunctionDoc(System.Data.DataRow row, Tools.DocHeaders docHeaders, int order, ObjectTypeEnum.ObjectType objectType) : base(row, docHeaders, order, objectType)
        {
        }
        #region fields
        /// <summary>
        /// Neither constructor sets this; it stays null until assigned through Parameters.
        /// </summary>
        private System.ComponentModel.BindingList<ParameterDoc> parameters;
        // relations
        public System.ComponentModel.BindingList<ParameterDoc> Parameters { get { return parameters; } set { parameters = value; } }
        

        #endregion
    }
}
