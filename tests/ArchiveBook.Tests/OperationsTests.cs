/*
 * Tests the string helpers of Operations with traced inputs, and checks that a new empty database
 * holds exactly the Categories and Main tables.
 */
using System.IO;
using Dapper;
using System.Data.SQLite;
using System.Linq;
using Xunit;

namespace ArchiveBook.Tests
{
    public class OperationsTests
    {
        public OperationsTests()
        {
            TestFolder.Reset();
        }

        /// <summary>
        /// "10 godina" matches the digits "10" and gives 10; "Trajno" has no digits, so the
        /// fallback -1 is returned.
        /// </summary>
        [Theory]
        [InlineData("2021", 0, 2021)]
        [InlineData("-1", 0, -1)]
        [InlineData("10 godina", -1, 10)]
        [InlineData("Trajno", -1, -1)]
        public void GetNumberFromStringReadsTheSignedNumberOrFallsBack(string text, int fallback, int expected)
        {
            Assert.Equal(expected, Operations.GetNumberFromString(text, fallback));
        }

        [Fact]
        public void SeparateStringToPartsGroupsTheKey()
        {
            // Eleven characters give groups at 0, 5 and 10, and the last holds Math.Min(5, 1) = 1
            // character; for "" the loop never runs.
            Assert.Equal("ABCDE-FGHIJ-K", Operations.SeparateStringToParts("ABCDEFGHIJK", 5, "-"));
            Assert.Equal("", Operations.SeparateStringToParts("", 5, "-"));
        }

        [Theory]
        [InlineData("123", true)]
        [InlineData("12a", false)]
        [InlineData("", false)]
        public void IsTextNumericTakesDigitsOnly(string text, bool expected)
        {
            // "" fails because the pattern needs at least one digit.
            Assert.Equal(expected, Operations.IsTextNumeric(text));
        }

        [Fact]
        public void UnzipFromMemoryGivesTheEmptyDatabase()
        {
            Directory.CreateDirectory(TestFolder.Path);
            Assert.True(SqLiteDb.CreateEmptyDatabase());

            using (var cnn = new SQLiteConnection(SqLiteDb.connectionString))
            {
                var tables = cnn.Query<string>("SELECT name FROM sqlite_master WHERE type = 'table' ORDER BY name").ToList();
                Assert.Equal(new[] { "Categories", "Main" }, tables);
            }

            // Input that is not a base64 zip raises an exception inside UnzipFromMemory, which is
            // caught and reported as false.
            Assert.False(FileOperations.UnzipFromMemory("not a zip", Path.Combine(TestFolder.Path, "broken.sqlite")));
        }
    }
}
