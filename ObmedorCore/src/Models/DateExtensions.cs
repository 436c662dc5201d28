using System;
using System.Globalization;

namespace Obmedor.Core.Models
{
	public static class DateExtensions
	{
		/// <summary>
		/// Reads a server time stamp (ISO 8601; UTC when it names no zone) as local time.
		/// </summary>
		public static DateTime ConvertDateTimeToLocal(string serverUtcTimestamp)
		{
			return DateTime.Parse(serverUtcTimestamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
		}

		public static string GetFormattedDate(this DateTime date, string format)
		{
			return date.ToString(format, CultureInfo.InvariantCulture);
		}
	}
}
