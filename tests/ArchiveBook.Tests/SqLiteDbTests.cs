/*
 * Exercises SqLiteDb against a database in an emptied temporary folder. The constructor resets
 * that folder and calls AppConfigSettings.StartUp before every test. The helpers insert rows
 * through their own Dapper connections. The tests then check SqLiteDb's command results and the
 * archDocuments and archCategories lists filled by its printing methods.
 */
using System.Data.SQLite;
using System.Linq;
using Dapper;
using Xunit;

namespace ArchiveBook.Tests
{
    public class SqLiteDbTests
    {
        public SqLiteDbTests()
        {
            TestFolder.Reset();
            AppConfigSettings.StartUp();
        }

        /// <summary>
        /// Inserts a category with fixed name, description and storage term, so the tests only
        /// choose the sign.
        /// </summary>
        private static void AddCategory(string sign)
        {
            using (var cnn = new SQLiteConnection(SqLiteDb.connectionString))
                cnn.Execute("INSERT INTO Categories(ClassificationSign, Name, Description, CtgStorageTerm) VALUES(@sign, 'Naziv', 'Opis', 10)", new { sign });
        }

        /// <summary>
        /// Inserts a Main row whose DocClassificationSign must name a category already added.
        /// </summary>
        private static void AddEntry(int serialNumber, int from, int to, string sign)
        {
            using (var cnn = new SQLiteConnection(SqLiteDb.connectionString))
                cnn.Execute("INSERT INTO Main(SerialNumber, EntryDate, DocCreationYear, DocCessationYear, DocClassificationSign, DocQuantityInStorageUnits, DocStorageLocation) " +
                            "VALUES(@serialNumber, '01022024', @from, @to, @sign, '1', 'Polica 1')", new { serialNumber, from, to, sign });
        }

        [Fact]
        public void CategoryThenEntryAreStored()
        {
            // ExecuteNonQueryCommand is expected to return an empty string on success and text
            // otherwise.
            Assert.Equal("", SqLiteDb.ExecuteNonQueryCommand("INSERT INTO Categories(ClassificationSign, Name, Description, CtgStorageTerm) VALUES('01.1', 'Ugovori', 'Ugovori sa dobavljačima', -1);"));
            Assert.Equal("", SqLiteDb.ExecuteNonQueryCommand(
                "INSERT INTO Main(SerialNumber, EntryDate, DocCreationYear, DocCessationYear, DoCClassificationSign,DocName, DocCtgStorageTerm, DocCtgApprovalsNumber, DocQuantityInStorageUnits, DocStorageLocation,DestructRecordNumAndDate, Note) " +
                "VALUES(1, '15032024', 2020, 2021, '01.1', 'Ugovori', -1, '', '2 registratora', 'Soba 3, polica 1', '', 'O''Brien'); "));

            SqLiteDb.PrepareMainBookForPrinting("2020", "2021");
            var entry = Assert.Single(SqLiteDb.archDocuments);
            Assert.Equal("01.1", entry.DocClassificationSign);
            Assert.Equal("O'Brien", entry.Note);
        }

        [Fact]
        public void ForeignKeysRefuseUnknownSignAndDeletingUsedCategory()
        {
            AddCategory("02");
            AddEntry(1, 2020, 2020, "02");

            Assert.NotEqual("", SqLiteDb.ExecuteNonQueryCommand("INSERT INTO Main(SerialNumber, DocClassificationSign) VALUES(2, 'nema')"));
            Assert.NotEqual("", SqLiteDb.ExecuteNonQueryCommand("DELETE FROM Categories WHERE ClassificationSign = '02'"));

            SqLiteDb.PrepareCategoriesForPrinting();
            Assert.Single(SqLiteDb.archCategories);
        }

        [Fact]
        public void ExecuteScalarCommandTellsOverlapFromNone()
        {
            AddCategory("03");
            AddEntry(1, 2010, 2020, "03");
            // {0} is the start year and {1} the end year. A row matches if it spans the whole
            // range, or if its creation or cessation year falls inside it.
            string overlap = "SELECT * FROM Main WHERE DocClassificationSign = '03' AND ((DocCreationYear < {0} AND DocCessationYear > {1})" +
                             "OR (DocCreationYear >= {0} AND DocCreationYear <= {1} OR DocCessationYear >= {0} AND DocCessationYear <= {1}))";

            // With 2010–2020 against 2015–2018, 2010 < 2015 and 2020 > 2018, so a row matches and
            // the test expects "". With 2021–2022, no branch holds, so the result is null.
            Assert.Equal("", SqLiteDb.ExecuteScalarCommand(string.Format(overlap, 2015, 2018)));
            Assert.Null(SqLiteDb.ExecuteScalarCommand(string.Format(overlap, 2021, 2022)));
        }

        [Fact]
        public void PrintingKeepsEntriesInsideTheYearRange()
        {
            AddCategory("04");
            AddCategory("05");
            AddEntry(1, 2019, 2020, "04");
            AddEntry(2, 2020, 2021, "04");
            AddEntry(3, 2021, 2022, "05");

            // Entry 1 starts in 2019 and entry 3 ends in 2022, so both are dropped. Only entry 2,
            // lying wholly within 2020–2021, is kept.
            SqLiteDb.PrepareMainBookForPrinting("2020", "2021");
            Assert.Equal(new[] { 2 }, SqLiteDb.archDocuments.Select(d => d.SerialNumber));

            SqLiteDb.PrepareCategoriesForPrinting();
            // Category 05 is listed even though its only entry was outside the range, so category
            // printing ignores the year filter. The result is sorted because the list order is not
            // part of the check.
            Assert.Equal(new[] { "04", "05" }, SqLiteDb.archCategories.Select(c => c.ClassificationSign).OrderBy(s => s));
        }
    }
}
