/*
 * Checks TextConversion.Translate under each LanguageIndex value. Index 0 transliterates Latin to
 * Cyrillic, index 1 returns the Latin text, and index 2 returns the English argument when one is
 * given. Each test sets the index itself because it is shared static state.
 */
using Xunit;

namespace ArchiveBook.Tests
{
    public class TextConversionTests
    {
        /// <summary>
        /// The digraphs lj, nj and dž become single letters in any capitalization; "lJ" becomes
        /// lowercase љ. Digits, punctuation and x and y pass through unchanged.
        /// </summary>
        [Theory]
        [InlineData("Ljiljan LJUBAV lJ", "Љиљан ЉУБАВ љ")]
        [InlineData("Njegoš NJIVA konj", "Његош ЊИВА коњ")]
        [InlineData("Džep DŽAK hodža", "Џеп ЏАК хоџа")]
        [InlineData("Čačak, Ćuprija i Đurđevdan 2024. (x-y)", "Чачак, Ћуприја и Ђурђевдан 2024. (x-y)")]
        public void CyrillicTransliteratesLetterForLetter(string latin, string cyrillic)
        {
            AppConfigSettings.LanguageIndex = 0;
            Assert.Equal(cyrillic, TextConversion.Translate(latin));
        }

        [Fact]
        public void LatinStaysAndEnglishOnlyForLanguageTwo()
        {
            AppConfigSettings.LanguageIndex = 1;
            Assert.Equal("Registracija istekla", TextConversion.Translate("Registracija istekla", "Registration expired"));

            AppConfigSettings.LanguageIndex = 2;
            Assert.Equal("Registration expired", TextConversion.Translate("Registracija istekla", "Registration expired"));
            // Without an English argument, index 2 falls back to the Latin text.
            Assert.Equal("Registracija istekla", TextConversion.Translate("Registracija istekla"));

            AppConfigSettings.LanguageIndex = 0;
            Assert.Equal("Регистрација истекла", TextConversion.Translate("Registracija istekla", "Registration expired"));
        }
    }
}
