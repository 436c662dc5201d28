using System.Globalization;

namespace Obmedor.Core.Cross
{
	/// <summary>
	/// The unit system of the default locale: Imperial in the United States, Liberia and Myanmar,
	/// Metric elsewhere.
	/// </summary>
	public class UnitLocale
	{
		public static readonly UnitLocale Imperial = new UnitLocale();
		public static readonly UnitLocale Metric = new UnitLocale();

		private UnitLocale()
		{
		}

		public static UnitLocale getDefault()
		{
			string country = CultureInfo.CurrentCulture.IsNeutralCulture || CultureInfo.CurrentCulture.Name == ""
				? "" : new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
			return country == "US" || country == "LR" || country == "MM" ? Imperial : Metric;
		}
	}
}
