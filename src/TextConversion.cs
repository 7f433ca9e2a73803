using System.Collections.Generic;
using System.Text;

namespace ArchiveBook
{
    /// <summary>
    /// Every text of the program is written in Serbian Latin script; this class shows it in the script chosen in the settings.
    /// </summary>
    internal static class TextConversion
    {
        // Serbian Latin letters and their Cyrillic pairs; lj, nj and dž are single letters in Cyrillic.
        private static readonly Dictionary<string, string> LatinToCyrillic = new Dictionary<string, string>
        {
            { "lj", "љ" }, { "nj", "њ" }, { "dž", "џ" },
            { "a", "а" }, { "b", "б" }, { "c", "ц" }, { "č", "ч" }, { "ć", "ћ" }, { "d", "д" }, { "đ", "ђ" },
            { "e", "е" }, { "f", "ф" }, { "g", "г" }, { "h", "х" }, { "i", "и" }, { "j", "ј" }, { "k", "к" },
            { "l", "л" }, { "m", "м" }, { "n", "н" }, { "o", "о" }, { "p", "п" }, { "r", "р" }, { "s", "с" },
            { "š", "ш" }, { "t", "т" }, { "u", "у" }, { "v", "в" }, { "z", "з" }, { "ž", "ж" }
        };

        /// <summary>
        /// Returns the text in the script of AppConfigSettings.LanguageIndex: 0 Cyrillic, above 0 Latin as it is
        /// </summary>
        /// <param name="text">Serbian text in Latin script</param>
        /// <returns>string</returns>
        internal static string Translate(string text)
        {
            if (AppConfigSettings.LanguageIndex > 0 || string.IsNullOrEmpty(text))
                return text;

            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                bool upperCase = char.IsUpper(text[i]);
                string letter = char.ToLowerInvariant(text[i]).ToString();
                string cyrillic;

                // A digraph is looked for first, in any case form (Lj, LJ, lj), and takes the case of its first letter.
                if (i + 1 < text.Length && LatinToCyrillic.TryGetValue(letter + char.ToLowerInvariant(text[i + 1]), out cyrillic))
                    i++;
                else if (!LatinToCyrillic.TryGetValue(letter, out cyrillic))
                    cyrillic = text[i].ToString();      // Letters outside the Serbian alphabet, digits and signs stay

                result.Append(upperCase ? cyrillic.ToUpperInvariant() : cyrillic);
            }

            return result.ToString();
        }

        /// <summary>
        /// As Translate(text), but gives the English wording when the settings file holds language 2
        /// </summary>
        /// <param name="text">Serbian text in Latin script</param>
        /// <param name="english">the same text in English</param>
        /// <returns>string</returns>
        internal static string Translate(string text, string english)
        {
            return AppConfigSettings.LanguageIndex == 2 ? english : Translate(text);
        }
    }
}
