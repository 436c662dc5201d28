/*
 * Lists three sort orders, numbered implicitly 0 to 2.
 */
namespace EVVOVEL.Common.Model
{
	public enum SortType
	{
		CustomSystemTreeView,
		AlarmSourceName,
		AlarmMessage
	}
}
