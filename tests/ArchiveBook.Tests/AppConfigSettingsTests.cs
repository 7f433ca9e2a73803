/*
 * Checks StartUp, the settings round trip and the company data against a settings file and
 * database expected under TestFolder.Path. The constructor calls TestFolder.Reset before each
 * test, and every test runs StartUp or a failing variant first, because the read and update
 * methods work on the file that StartUp writes.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Dapper;
using Xunit;

namespace ArchiveBook.Tests
{
    public class AppConfigSettingsTests
    {
        public AppConfigSettingsTests()
        {
            TestFolder.Reset();
        }

        [Fact]
        public void FirstStartLeavesDatabaseAndDefaultSettings()
        {
            // Non-default values are set first, so the later asserts prove that ReadConfigFileData
            // took the defaults from the new file rather than keeping leftover static state.
            AppConfigSettings.MaximizedScreenAtStart = true;
            AppConfigSettings.MultipleEntries = true;
            AppConfigSettings.LanguageIndex = 1;

            // 0 is (database present ? 0 : 2) + (settings present ? 0 : 1), so both files must
            // exist.
            Assert.Equal(0, AppConfigSettings.StartUp());
            Assert.True(File.Exists(Path.Combine(TestFolder.Path, AppConfigSettings.configFileName)));
            using (var cnn = new SQLiteConnection(SqLiteDb.connectionString))
                Assert.Equal(2, cnn.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name IN ('Main', 'Categories')"));

            AppConfigSettings.ReadConfigFileData();
            Assert.False(AppConfigSettings.MaximizedScreenAtStart);
            Assert.False(AppConfigSettings.MultipleEntries);
            Assert.Equal(0, AppConfigSettings.LanguageIndex);
        }

        [Fact]
        public void WrittenSettingsAreReadBack()
        {
            AppConfigSettings.StartUp();

            // true.ToString() writes "True", the form bool.TryParse in GetBooleanFromString
            // accepts; "1" goes through GetNumberFromString.
            AppConfigSettings.UpdateConfigfile("appSettings", "MaximizedScreenAtStart", true.ToString());
            AppConfigSettings.UpdateConfigfile("appSettings", "MultipleEntries", true.ToString());
            AppConfigSettings.UpdateConfigfile("appSettings", "Language", "1");
            AppConfigSettings.ReadConfigFileData();

            Assert.True(AppConfigSettings.MaximizedScreenAtStart);
            Assert.True(AppConfigSettings.MultipleEntries);
            Assert.Equal(1, AppConfigSettings.LanguageIndex);
        }

        [Fact]
        public void CompanyDataIsStoredForPrinting()
        {
            AppConfigSettings.StartUp();

            // UpdateCompanyData writes four keys and then reloads, so companyInfo holds exactly
            // one entry.
            Assert.True(AppConfigSettings.UpdateCompanyData("Arhiv d.o.o.", "Glavna 1, Subotica", "123456789", "12345678"));
            var printed = Assert.Single(AppConfigSettings.companyInfo);
            Assert.Equal("Arhiv d.o.o.", printed.FullCompanyName);

            // Clearing the field shows that GetCompanyInformation reads the name back from the
            // file.
            AppConfigSettings.FullCompanyName = "";
            AppConfigSettings.GetCompanyInformation();
            Assert.Equal(new[] { "Arhiv d.o.o.", "Glavna 1, Subotica", "123456789", "12345678" },
                         new[] { AppConfigSettings.FullCompanyName, AppConfigSettings.FullAddress, AppConfigSettings.ExactTIN, AppConfigSettings.RegId });
            Assert.Equal("12345678", AppConfigSettings.companyInfo.Single().RegId);
        }

        [Fact]
        public void StartUpReportsBothMissingWhenTheFolderCannotBeMade()
        {
            // A file at the folder's path makes Directory.CreateDirectory throw, and StartUp
            // returns 3 at once.
            File.WriteAllText(TestFolder.Path, "");
            try
            {
                Assert.Equal(3, AppConfigSettings.StartUp());
            }
            finally
            {
                File.Delete(TestFolder.Path);
            }
        }
    }
}
