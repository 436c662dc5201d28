/*
 * Declares the option enums for user settings outside any class. Each one numbers its members
 * explicitly from zero, except SBOVersion.Others, which takes 3 as the next value after v15.
 */
using System;

namespace EVVOVEL.Common.DataAccess
{
    #region Enum Definition (Not belonging to any class)

    public enum SBOVersion
    {
        v13 = 0,
        v14 = 1,
        v15 = 2,
		Others,
    }

    public enum TrimLongNameOption
    {
        Start = 0,
        Middle = 1,
        End = 2,
        WordWrap = 3

    }

    public enum PollRateOption
    {
        /// <summary>
        /// Values are list positions 0 to 4, not second counts; for example, TenSec is 1.
        /// </summary>
        FiveSec = 0,
        TenSec = 1,
        FifteenSec = 2,
        ThirtySec = 3,
        SixtySec = 4
    }

    public enum DecimalOption
    {
        None = 0,
        OnePlace = 1,
        TwoPlaces = 2,
        ThreePlaces = 3,
        All = 4
    }

    public enum AutoLogOffOption
    {
        Direct = 0,
        FiveMin = 1,
        TenMin = 2,
        ThirtyMin = 3,
        Never = 4
    }

	public enum DefaultTabOption
	{
		Alarm = 0,
		System = 1,
		CustomView = 2
	}
    #endregion
}
