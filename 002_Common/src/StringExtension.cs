/*
 * Extension methods parse strings to int or DateTime with fixed fallbacks instead of exceptions,
 * and replace null or empty strings with a fixed placeholder text.
 */
using System;

namespace Common
{
   public static class StringExtension
    {
        public static int ToInt(this string str)
        {
            int temp = 0;
            // Null or non-numeric input returns -1, which looks the same as the parsed string
            // "-1".
            if (int.TryParse(str, out temp))
                return temp;
            else return -1; 
        }

        public static DateTime ToDateTime(this string str)
        {
            DateTime temp = DateTime.Parse("1900-01-01");
            // A failed TryParse overwrites temp, so the fallback date is parsed again here.
            if (DateTime.TryParse(str, out temp))
                return temp;
            else return DateTime.Parse("1900-01-01");
        }

        public static string ToNotNullString(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "未填写";
            }
            else
            {
                return str;
            }
        }
    }
}
