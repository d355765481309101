/*
 * Skin names for the previous and next buttons, one for each button state.
 */
namespace PaginationControl
{
    public class PaginationSkinDefine
    {
        public string PreBtnDisabled, PreBtnHighlighted, PreBtnNormal, PreBtnPressed;
        public string NxtBtnDisabled, NxtBtnHighlighted, NxtBtnNormal, NxtBtnPressed;
    }
}
