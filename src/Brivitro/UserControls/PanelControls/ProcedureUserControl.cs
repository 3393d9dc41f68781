/*
 * Adapts the shared parameters editor page to procedures: the base class receives the Procedure
 * object type, and both editability overrides read Licence's procedure flags.
 */
using Brivitro.Enums;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// The editor page of a procedure, with its parameters.
    /// </summary>
    public class ProcedureUserControl : ParametersObjectUserControl
    {
        public ProcedureUserControl() : base(ObjectType.Procedure) { }

        /// <summary>
        /// Read from Licence on every access, not stored.
        /// </summary>
        protected override bool IsDescriptionEditable { get { return Licence.IsProcedureDescriptionEditable; } }
        protected override bool IsGridDescriptionEditable { get { return Licence.IsProcedureParameterDescriptionEditable; } }
    }
}
