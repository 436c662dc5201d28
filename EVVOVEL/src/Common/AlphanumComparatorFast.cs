/*
 * Orders BaseModel items with a natural sort, so "item9" comes before "item10". The text is cut
 * into chunks: runs of digits, runs of letters, or single other characters. Digit chunks are
 * compared as numbers. Compare picks which string to use from the sort type given to the
 * constructor and passes both strings to StringComparison. StringComparison walks the two strings
 * chunk by chunk and returns at the first chunk pair that differs.
 */
using EVVOVEL.Common.Model;
using System;
using System.Collections;
using System.Collections.Generic;

namespace EVVOVEL.Common
{
    public class AlphanumComparatorFast : IComparer<BaseModel>
    {
        /// <summary>
        /// Only the one-argument constructor sets this; the parameterless constructor leaves it at
        /// the enum's default value.
        /// </summary>
        SortType sortDataType;

        public AlphanumComparatorFast(SortType sortType)
        {
            sortDataType = sortType;
        }

        public AlphanumComparatorFast()
        {
        }

        /// <summary>
        /// A null string sorts before every other string and equals only another null.
        /// </summary>
        private static int StringComparison(string s1, string s2)
        {
            if (s1 == null)
            {
                return s2 == null ? 0 : -1;
            }

            if (s2 == null)
            {
                return 1;
            }

            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                char ch1 = s1[marker1];
                char ch2 = s2[marker2];

                // Some buffers we can build up characters in for each chunk.
                char[] space1 = new char[len1];
                int loc1 = 0;
                char[] space2 = new char[len2];
                int loc2 = 0;

                // Walk through all following characters that are digits or
                // characters in BOTH strings starting at the appropriate marker.
                // Collect char arrays.
                do
                {
                    space1[loc1++] = ch1;
                    marker1++;

                    if (marker1 >= len1)
                    {
                        break;
                    }
                    ch1 = s1[marker1];
                }
                // A chunk keeps growing while the next character has the same digit-ness as the
                // chunk's first character and is either a digit or a letter after a letter. Runs
                // of digits or of letters stay together, any other character forms a one-character
                // chunk, and the end of the string also stops the chunk.
                while (char.IsDigit(ch1) == char.IsDigit(space1[0])
                    && (char.IsDigit(ch1) || char.IsLetter(ch1) && char.IsLetter(space1[0])));

                do
                {
                    space2[loc2++] = ch2;
                    marker2++;
                    if (marker2 >= len2)
                    {
                        break;
                    }
                    ch2 = s2[marker2];
                }
                while (char.IsDigit(ch2) == char.IsDigit(space2[0])
                    && (char.IsDigit(ch2) || char.IsLetter(ch2) && char.IsLetter(space2[0])));

                // If we have collected numbers, compare them numerically.
                // Otherwise, if we have strings, compare them alphabetically.
                string str1 = new string(space1);
                string str2 = new string(space2);

                int result;

                // Both chunks must start with a digit to be parsed as double. For example, "10"
                // against "9" compares 10.0 with 9.0 and gives a positive result. A digit chunk
                // against a letter chunk falls through to the string comparison.
                if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                {
                    double temp1 = double.Parse(str1);
                    double temp2 = double.Parse(str2);
                    result = temp1.CompareTo(temp2);
                }
                else
                {
                    result = str1.CompareTo(str2);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Reached when either string runs out while every chunk pair so far was equal. The
            // shorter string then sorts first, and equal lengths give 0.
            return len1 - len2;

        }

        /// <summary>
        /// Any sort type not handled here returns 0, so the sort treats the two items as equal. The
        /// alarm cases need both items to be AlarmEventModel instances, because the results of the
        /// "as" casts are used without a null check.
        /// </summary>
        public int Compare(BaseModel x, BaseModel y)
        {
            int compareResult = 0;
            switch (sortDataType)
            {
                case SortType.AlarmMessage:
                    {
                        AlarmEventModel baseModel1 = x as AlarmEventModel;
                        AlarmEventModel baseModel2 = y as AlarmEventModel;

                        compareResult = StringComparison(baseModel1.Message, baseModel2.Message);
                    }
                    break;
                case SortType.AlarmSourceName:
                    {
                        AlarmEventModel baseModel1 = x as AlarmEventModel;
                        AlarmEventModel baseModel2 = y as AlarmEventModel;

                        compareResult = StringComparison(baseModel1.SourceName, baseModel2.SourceName);
                    }
                    break;

                case SortType.CustomSystemTreeView:
                    {
                        compareResult = StringComparison(x.Name, y.Name);
                    }
                    break;

                default: break;

            }
            return compareResult;
        }

    }
}
