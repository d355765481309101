/*
 * Applies a pagination skin by splitting it into two button skins: OnApply builds one
 * ButtonSkinSuite from the Pre fields of PaginationSkinDefine for the left button and one from the
 * Nxt fields for the right button, and registers each on its button object. Both button suites
 * reuse this suite's DefaultIdentifier.
 */
using Autofac;
using ButtonControl;
using Common.Controls;
using OwnBuilt.UI;
using UICommon.Controls;
using UnityEngine;

namespace PaginationControl
{
    [RegisterAttribute(typeof(SkinSuiteBase), typeof(PaginationControl))]
    public class PaginationSkinSuite : SkinSuiteBase
    {
        /// <summary>
        /// Default identifier for this skin, copied into both button suites in OnApply.
        /// </summary>
        public override string DefaultIdentifier { set; get; } = "62356764-8ac2-4cbe-aa74-a76709c6fc02";
        public PaginationSkinDefine PaginationSkinDefine = new PaginationSkinDefine();

        protected override void OnApply(GameObject target)
        {
            // Disabled, highlighted, normal and pressed states map one-to-one onto the button skin
            // states.
            this.RegisterAsSkin(PaginationUtils.GetLeftBtn(target), new ButtonSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new ButtonSkinDefine
                {
                    Disable = PaginationSkinDefine.PreBtnDisabled,
                    Highlight = PaginationSkinDefine.PreBtnHighlighted,
                    Normal = PaginationSkinDefine.PreBtnNormal,
                    Pressed = PaginationSkinDefine.PreBtnPressed,
                },
            });
            this.RegisterAsSkin(PaginationUtils.GetRightBtn(target), new ButtonSkinSuite
            {
                DefaultIdentifier = DefaultIdentifier,
                ButtonSkinDefine = new ButtonSkinDefine
                {
                    Disable = PaginationSkinDefine.NxtBtnDisabled,
                    Highlight = PaginationSkinDefine.NxtBtnHighlighted,
                    Normal = PaginationSkinDefine.NxtBtnNormal,
                    Pressed = PaginationSkinDefine.NxtBtnPressed,
                }
            });
        }
    }
}
