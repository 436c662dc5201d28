/*
 * Two-value status; by default numbering Online is 0 and Offline is 1.
 */
namespace EVVOVEL.Common.Model
{
	public enum StatusEnum
	{
		Online,
		Offline
	}
}
