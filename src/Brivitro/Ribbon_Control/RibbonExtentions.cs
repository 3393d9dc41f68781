/*
 * Lets a ribbon page group tagged "Right" be laid out against the ribbon's right edge. The control
 * supplies its own view info, which creates a custom panel view info, which in turn creates group
 * view infos that shift their bounds before the base layout runs.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using System;

using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;


namespace Brivitro.Ribbon_Control
{
    [DesignerCategory("")]
    class RibbonWithInfoControl : RibbonControl
    {
        public RibbonWithInfoControl()
            : base()
        {
        }

        protected override RibbonViewInfo CreateViewInfo()
        {
            return new RibbonWithInfoViewInfo(this);
        }
        
    }

    class RibbonWithInfoPageGroupViewInfo : RibbonPageGroupViewInfo
    {
        public RibbonWithInfoPageGroupViewInfo(DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo viewInfo, DevExpress.XtraBars.Ribbon.RibbonPageGroup group) :
            base(viewInfo, group)
        {
        }

        public override void CalcViewInfo(System.Drawing.Rectangle bounds)
        {
            // object.Equals means a null Tag or any value other than the string "Right" leaves the
            // layout unchanged.
            if (object.Equals(PageGroup.Tag, "Right"))
            {
                // Example: the ribbon ends at x=800 and the group at 650, so shift is 150 and the
                // group moves right by 150. A gap of 5 or less, or a negative shift, is ignored.
                int shift = ViewInfo.Bounds.Right - bounds.Right;
                if(shift>5)
                {
                    bounds.Offset(shift,0);
                }
            }

            base.CalcViewInfo(bounds);
        }
    }

    class RibbonWithInfoPanelViewInfo : RibbonPanelViewInfo
    {
        public RibbonWithInfoPanelViewInfo(RibbonViewInfo viewInfo) : base(viewInfo)
        {

        }

        protected override RibbonPageGroupViewInfo CreateGroupViewInfo(RibbonPageGroup group)
        {
            return new RibbonWithInfoPageGroupViewInfo(ViewInfo, group);
        }
    }

    class RibbonWithInfoViewInfo : RibbonViewInfo
    {
        public RibbonWithInfoViewInfo(RibbonControl ribbon) : base(ribbon)
        {

        }

        protected override RibbonPanelViewInfo CreatePanelInfo()
        {
            return new RibbonWithInfoPanelViewInfo(this);
        }
    }
}
