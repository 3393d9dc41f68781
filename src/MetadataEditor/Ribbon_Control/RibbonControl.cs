/*
 * Makes page groups tagged "Right" sit at the right edge of a DevExpress ribbon. The control
 * creates a custom view info, which creates a custom panel view info, which in turn creates the
 * group view info that moves the bounds. Each override only swaps in the next class in this chain.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.Ribbon;

namespace MetadataEditor.Ribbon_Control
{
    [DesignerCategory("")]
    internal class RibbonWithInfoControl : DevExpress.XtraBars.Ribbon.RibbonControl
    {
        public RibbonWithInfoControl() : base() { }
        protected override RibbonViewInfo CreateViewInfo()
        {
            return new RibbonWithInfoViewInfo(this);
        }
    }

    internal class RibbonWithInfoPageGroupViewInfo : RibbonPageGroupViewInfo
    {
        public RibbonWithInfoPageGroupViewInfo(RibbonViewInfo viewInfo, RibbonPageGroup group)
            : base(viewInfo, group)
        {
        }
        public override void CalcViewInfo(Rectangle bounds)
        {
            // Equals compares by value, so only a Tag equal to the string "Right" qualifies.
            if (object.Equals(PageGroup.Tag, "Right"))
            {
                // For example, a ribbon right edge of 800 and a group right edge of 640 give a
                // shift of 160, so the group ends at 800. A shift of 5 or less, or a negative one,
                // leaves the group where it is.
                int shift = this.ViewInfo.Bounds.Right - bounds.Right;
                if (shift > 5)
                {
                    bounds.Offset(shift, 0);
                }
            }
            base.CalcViewInfo(bounds);
        }
    }

    internal class RibbonWithInfoPanelViewInfo : RibbonPanelViewInfo
    {
        public RibbonWithInfoPanelViewInfo(RibbonViewInfo viewInfo)
            : base(viewInfo)
        {
        }
        protected override RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group)
        {
            return new RibbonWithInfoPageGroupViewInfo(this.ViewInfo, group);
        }
    }

    internal class RibbonWithInfoViewInfo : RibbonViewInfo
    {
        public RibbonWithInfoViewInfo(DevExpress.XtraBars.Ribbon.RibbonControl ribbon)
            : base(ribbon)
        {
        }
        protected override RibbonPanelViewInfo CreatePanelInfo()
        {
            return new RibbonWithInfoPanelViewInfo(this);
        }
    }
}
