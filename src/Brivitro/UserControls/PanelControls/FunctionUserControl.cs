/*
 * Adapts the shared parameters editor page to functions: the base class receives the Function
 * object type, and both editability overrides read Licence's function flags.
 */
using Brivitro.Enums;
using ObjectType = Brivitro.Classes.ObjectTypeEnum.ObjectType;

namespace Brivitro.UserControls.PanelControls
{
    /// <summary>
    /// The editor page of a function, with its parameters.
    /// </summary>
    public class FunctionUserControl : ParametersObjectUserControl
    {
        public FunctionUserControl() : base(ObjectType.Function) { }

        /// <summary>
        /// Read from Licence on every access, not stored.
        /// </summary>
        protected override bool IsDescriptionEditable { get { return Licence.IsFunctionDescriptionEditable; } }
        protected override bool IsGridDescriptionEditable { get { return Licence.IsFunctionParameterDescriptionEditable; } }
    }
}
