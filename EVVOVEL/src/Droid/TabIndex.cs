using EVVOVEL.Common;

namespace EVVOVEL.Droid
{
    /// <summary>
    /// Positions of the main screen's tabs.
    /// </summary>
    public enum TabIndex
    {
        Alarm = StringConstantsCommon.TAB_ALARMVIEW,
        System = StringConstantsCommon.TAB_SYSTEMVIEW,
        Custom = StringConstantsCommon.TAB_CUSTOMVIEW
    }
}
