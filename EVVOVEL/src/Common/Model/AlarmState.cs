/*
 * Alarm and value-item states with explicit numbers. None is -999 in both, and AlarmState adds
 * Header as -1.
 */
namespace EVVOVEL.Common.Model
{
	public enum AlarmState
    {
		None = -999,
        Header = -1,
        Normal = 0,
        Alarm = 1,
        Acknowledged = 2,
        Reset = 3,
        Disabled = 4
    }

    public enum ValueItemState
    {
		None = -999,
		Normal = 0,
		Uncertain = 1,
		Forced = 2,
		Offline = 3,
		Error =4
    }
}
