using EVVOVEL.Common.DataAccess;
using EVVOVEL.Common.Model;
using EVVOVELCore;
using Obmedor.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Obmedor.Core.WebService;

namespace EVVOVEL.Common
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Captured once when the class initialises, so later changes to the current culture are
        /// not picked up.
        /// </summary>
        static CultureInfo myCulture = CultureInfo.CurrentCulture;
        static CultureInfo myUkCulture = new CultureInfo("en-GB");

        /// <summary>
        /// A non-null list comes back as the same instance, so adding to the result also changes
        /// the caller's list.
        /// </summary>
        public static List<T> GetEmptyListIfNull<T>(this List<T> list)
        {
            if (list == null) return new List<T>();
            return list;
        }

        /// <summary>
        /// Keeps the items whose text matches the pattern, ignoring case: '*' matches any run, '?' one
        /// character, and a leading '~' keeps the items that do not match.
        /// </summary>
        public static IEnumerable<T> MatchesWildcard<T>(this IEnumerable<T> items, Func<T, string> text, string pattern)
        {
            bool negate = pattern.StartsWith("~");
            // Regex.Escape turns '*' and '?' into "\*" and "\?", which are then replaced with ".*"
            // and ".". The anchors force a whole-text match, so "ahu*" keeps "AHU-1" but not "Main
            // AHU". The regex is built here, but the filtering only runs when the result is
            // enumerated.
            Regex regex = new Regex("^" + Regex.Escape(negate ? pattern.Substring(1) : pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // A null text is matched as "", so "*" keeps it and "~*" drops it.
            return items.Where(item => regex.IsMatch(text(item) ?? "") != negate);
        }

        public static double RoundDoubleNumber(this double number)
        {
            // Midpoints round away from zero: 2.5 gives 3 and -2.5 gives -3.
            return Math.Round(number, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Formats a numeric string to the chosen number of decimals, using
        /// BootStrapper.DecimalSeparator. Null or empty input returns "". If parsing fails, the
        /// error is logged and the input is returned unchanged.
        /// </summary>
        public static string ToDoubleFormatted(this String number, DecimalOption decimalOption)
        {
            string formattedString = "";
            try
            {

                if (number == null)
                    formattedString = "";
                if (!string.IsNullOrEmpty(number))
                {
                    // Example: "1.5e3" with OnePlace becomes "1.5E3"; the separator is applied to
                    // the mantissa only.
                    if (number.Contains("e") || number.Contains("E"))
                    {
                        formattedString = TruncateDecimalWitheValues(number, decimalOption);
                    }
                    else
                    {
                        // All keeps the digits exactly as given and only swaps '.' for the
                        // separator.
                        if (decimalOption == DecimalOption.All)
                            formattedString = number.Replace('.', BootStrapper.DecimalSeparator);
                        else
                            formattedString = TruncateDecimalValues(number, decimalOption);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Verbose(ex.Message);

                formattedString = number.ToString(CultureInfo.CurrentCulture);
            }

            return formattedString;
        }

        private static string TruncateDecimalWitheValues(string number, DecimalOption decimalOption)
        {
            char[] splitter = { 'e', 'E' };
            string[] numStr = number.Split(splitter);
            numStr[0] = numStr[0].Replace(BootStrapper.DecimalSeparator, '.');
            return TruncateDecimalValues(numStr[0], decimalOption) + "E" + numStr[1];
        }

        private static string TruncateDecimalValues(string number, DecimalOption decimalOption)
        {
            string formattedString = null;
            int places = 0;
            // The input may already use the display separator; turning it back into '.' lets the
            // invariant-culture parse read it.
            number = number.Replace(BootStrapper.DecimalSeparator, '.');
            double num = Convert.ToDouble(number, CultureInfo.InvariantCulture);

            switch (decimalOption)
            {
                case DecimalOption.OnePlace:
                    // Example with DecimalSeparator ',': "12.3456" with TwoPlaces formats to
                    // "12.35", which the final replace turns into "12,35".
                    formattedString = string.Format(CultureInfo.InvariantCulture, "{0:0.0}", num);
                    break;
                case DecimalOption.TwoPlaces:
                    formattedString = string.Format(CultureInfo.InvariantCulture, "{0:0.00}", num);
                    break;
                case DecimalOption.ThreePlaces:
                    formattedString = string.Format(CultureInfo.InvariantCulture, "{0:0.000}", num);
                    break;
                case DecimalOption.None:
                    // Math.Round with a digit count rounds midpoints to even, so 2.5 gives 2,
                    // unlike RoundDoubleNumber.
                    formattedString = Math.Round(num, places).ToString(myCulture);
                    break;
                case DecimalOption.All:
                    formattedString = num.ToString(CultureInfo.InvariantCulture);
                    break;
            }

            return formattedString.Replace('.', BootStrapper.DecimalSeparator);
        }
    }
}
