using EVVOVEL.Common;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Split-screen states and tab positions of the system and custom views, as case labels.
    /// </summary>
    public static class Constants
    {
        public const int SplitScreenState = StringConstantsCommon.NORMAL_STATE;
        public const int DualViewState = StringConstantsCommon.DUAL_STATE;
        public const int ExpandedDetailsViewState = StringConstantsCommon.EXPAND_STATE;
        public const int SystemTab = StringConstantsCommon.TAB_SYSTEMVIEW;
        public const int CustomTab = StringConstantsCommon.TAB_CUSTOMVIEW;
    }
}
