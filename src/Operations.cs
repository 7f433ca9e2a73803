using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ArchiveBook
{
    internal static class Operations
    {
        /// <summary>
        /// True only when the text is made of digits
        /// </summary>
        /// <param name="text"></param>
        /// <returns>bool</returns>
        internal static bool IsTextNumeric(string text)
        {
            return Regex.IsMatch(text ?? "", "^[0-9]+$");
        }

        /// <summary>
        /// Gives the whole number found in the text, with its sign, otherwise the fallback value
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fallback"></param>
        /// <returns>int</returns>
        internal static int GetNumberFromString(string text, int fallback)
        {
            Match number = Regex.Match(text ?? "", "-?[0-9]+");

            if (number.Success && int.TryParse(number.Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int result))
                return result;

            return fallback;
        }

        /// <summary>
        /// Date in Serbian form: dd.MM.yyyy.
        /// </summary>
        /// <param name="date"></param>
        /// <returns>string</returns>
        internal static string GetSerbianFormattedDate(DateTime date)
        {
            return date.ToString("dd.MM.yyyy.", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Opens a web or mailto: address with the default program of the system
        /// </summary>
        /// <param name="target"></param>
        internal static void OpenWithDefaultProgram(string target)
        {
            try
            {
                Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
            }
            catch (Exception)
            {
                // No program is registered for the address; there is nothing more to do.
            }
        }

        /// <summary>
        /// Splits the text into groups of the given size, joined by the separator
        /// </summary>
        /// <param name="text"></param>
        /// <param name="size"></param>
        /// <param name="separator"></param>
        /// <returns>string</returns>
        internal static string SeparateStringToParts(string text, int size, string separator)
        {
            string result = "";

            for (int i = 0; i < text.Length; i += size)
            {
                if (i > 0) result += separator;
                result += text.Substring(i, Math.Min(size, text.Length - i));
            }

            return result;
        }

        /// <summary>
        /// Reads "True" or "False" as bool.ToString writes them, otherwise gives the fallback value
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fallback"></param>
        /// <returns>bool</returns>
        internal static bool GetBooleanFromString(string text, bool fallback)
        {
            return bool.TryParse(text, out bool result) ? result : fallback;
        }
    }
}
