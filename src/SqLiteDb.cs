/*
 * Holds the SQLite access. GetDataTable, ExecuteNonQueryCommand, ReadSQLiteCommand and
 * ExecuteScalarCommand share one static connection; each opens it and closes it before returning,
 * so one call must finish before the next begins. The Prepare methods instead give Dapper their
 * own connections and replace the static lists used for printing. CreateEmptyDatabase, ImportDb
 * and ExportDb work on the file at DbFilePath itself.
 */
using Dapper;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;

namespace ArchiveBook
{
    internal class SqLiteDb
    {
        internal static readonly string DbFileName = "ArchiveBook.sqlite";
        /// <summary>
        /// Static fields initialize in textual order, so DbFilePath must stay above
        /// connectionString and connection, which are built from it.
        /// </summary>
        internal static string DbFilePath = Path.Combine(AppConfigSettings.appDataFolder, DbFileName);
        internal static string connectionString = $"Data Source={DbFilePath};foreign keys=true";
        private static SQLiteConnection connection = new SQLiteConnection(connectionString);
        internal static readonly string CustomArchiveFileName = "ArhivskaKnjiga";


        #region Arhivska knjiga glavni deo
        /// <summary>
        /// The Prepare methods below replace both lists wholesale rather than adding to them.
        /// </summary>
        public static List<ArchiveBookMain> archDocuments = new List<ArchiveBookMain>();
        public static List<ArchiveBookCategories> archCategories = new List<ArchiveBookCategories>();
        #endregion

        /// <summary>
        /// Copying empty database from Base64 coded file
        /// </summary>
        /// <returns></returns>
        internal static bool CreateEmptyDatabase()
        {
            string Base64EncodedFile = "UEsDBBQAAgAIANhmg1jFgdfo+gIAAABQAAASAAAAQXJjaGl2ZUJvb2suc3FsaXRl7dvfbtJQHAfwlg1xJJUZQ7hYlpxlWQIZmxSGc9mNHesWMtZJwcRdKDlAR7pAi+3BOOONGmN8ER/DG+Odd76FT7Abo20pA0Y3vVkW9ftJDinnz++0v19oaAKVcklnGjkyrQ5lJMfNcjzPPSCE47hFp4WdNu003mmr/vEAz/3eIrd69F2InXJTwvJU7Fbss7AsLP/BOgAAAACAKxT6kdjc5N8tMVpva/aztvOV2Ga9pm7WmNbp1txu4Sn/wZu0GDBJeHXJ4CDCRd3TBVWWqjKpSlslmUxMip1eXez+pGSUkIpm6bSt9Dp1zSJFpZp2+mSDWSfb1Hk8qMqPvZ5ts1GwNMp00zjU6NlEt1uz7cD+NrVt/UhveIMVvWWMBlNoZzw4a1WYadGWVtWszmgY1pK6Xct8Ttu2f5Ijy8o9ajCdnRQNf/UjQ2f26Ay/v2T2z2M45GTD6jWYqjVMq+lElozm2BUrpv8mmnr7JBxJxOP8+3kva/tUN9wWHkux20OS57Mp78oqeagW9yX1kOzJh0Q5qBLlUamUPpdkkhQzqXRQnt0Q6cBMD0eCc02S2XxqZMfRvLv7DTacyP0wcHD2STLvr72kAN7u6Ytq4I56MS6rg7/PWSkGi3YOVLm4q3gJTQZef4qo8o6sykpBrpCCE69lWrpmk2TA1JRzH3id5SOJhQX+zV2vxMMVw6PQWLlHY0YvzX9w9aMTlYg6qWhYenciRdHgAkVTudCNxO4Cz+lGU3vR/4jXaI+Z3vva8Axr4vB4yrnYm+6dT3BfZq/z3gsAAAAAAAAAVy3qvuD5HwAAAAAAAOB/EfZb6LpPBAAAAAAAAODvUQ4J/HwolFiambuzPieEMrnMWjaTXYt8jHzLiAWpuuf/Gv+YkuKWupIVxbV8XpReWrROjTRRtHrPan755IyL/eGNMi/MuCFT/NztXDyevZ/JeRG/OhFz5yIWiz/d/2ysbNwT16U2oxYlufU0qfTqJtMbtHrcXFVMQ8Pv/wEAAAAAAAD+fb8AUEsBAhQAFAACAAgA2GaDWMWB1+j6AgAAAFAAABIAAAAAAAAAAAAgAAAAAAAAAEFyY2hpdmVCb29rLnNxbGl0ZVBLBQYAAAAAAQABAEAAAAAqAwAAAAA=";
            // The embedded string goes with the target path to FileOperations.UnzipFromMemory, and
            // its bool result is returned unchanged.
            return FileOperations.UnzipFromMemory(Base64EncodedFile, DbFilePath);
        }

        /// <summary>
        /// Creating SQLite query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static DataTable GetDataTable(string query, string[] Headername = null, int columnIndexToConvert = -1)
        {
            // This call sits outside the try, so a failure to open reaches the caller. Everything
            // after it closes the connection in finally.
            connection.Open();
            using (var ReturnTable = new DataTable())
            {
                try
                {
                    using (var adapter = new SQLiteDataAdapter(query, connection))
                    {
                        // The schema is loaded first only when a column is to be converted. The
                        // column's type can then be switched to string before Fill writes values
                        // that the later translated text replaces.
                        if (columnIndexToConvert >= 0)  //for convert int to string, because of translate
                        {
                            adapter.FillSchema(ReturnTable, SchemaType.Source);
                            ReturnTable.Columns[columnIndexToConvert].DataType = typeof(string);
                        }
                        // Columns exist at this point only if FillSchema ran above. Column 1 is
                        // capped at 12 characters, which holds an 11-character dd.MM.yyyy. date.
                        if (MainProgram.SubjectIndex == (int)Subject.Book && ReturnTable.Columns.Count > 1) //setting max string lenght for colums, once the schema is loaded
                            ReturnTable.Columns[1].MaxLength = 12;
                        adapter.Fill(ReturnTable);
                    }
                }
                finally
                {
                    connection.Close();
                }
                // Renaming and conversion run only when headers are given. Headername needs an
                // entry for each column; otherwise the index exception is caught below and the
                // table comes back partly renamed.
                if (ReturnTable.Columns.Count > 0 && Headername != null)
                {
                    try
                    {
                        for (int i = 0; i < ReturnTable.Columns.Count; i++)
                        {
                            if (!DBNull.Value.Equals(ReturnTable.Columns[i].ColumnName))
                                ReturnTable.Columns[i].ColumnName = Headername[i];
                            else
                                ReturnTable.Columns[i].ColumnName = "";
                        }

                        if (columnIndexToConvert >= 0)
                        {
                            for (int i = 0; i < ReturnTable.Rows.Count; i++)
                            {
                                // If a cell yields 10, it becomes "10 " plus the translation of
                                // "godina". A negative number shows "Trajno" and 0 shows
                                // "Nedefinisan".
                                int YearNumber = Operations.GetNumberFromString(ReturnTable.Rows[i][columnIndexToConvert].ToString(), 0);
                                string translateText = "";
                                if (YearNumber > 0)
                                    translateText = $"{YearNumber} " + TextConversion.Translate("godina");
                                else if (YearNumber < 0)
                                    translateText = TextConversion.Translate("Trajno");
                                else if (YearNumber == 0)
                                    translateText = TextConversion.Translate("Nedefinisan");
                                ReturnTable.Rows[i][columnIndexToConvert] = translateText;
                            }
                        }


                        // Column 1 of Book results must hold ddMMyyyy text, so "05032021" becomes
                        // "05.03.2021.". Any other form throws FormatException, which the catch
                        // reports, and the later rows stay unconverted.
                        if (MainProgram.SubjectIndex == (int)Subject.Book)
                        {
                            for (int i = 0; i < ReturnTable.Rows.Count; i++)
                            {
                                string date = ReturnTable.Rows[i][1].ToString();
                                DateTime newdt = DateTime.ParseExact(date, "ddMMyyyy", CultureInfo.InvariantCulture);
                                ReturnTable.Rows[i][1] = newdt.ToString("dd.MM.yyyy.");
                            }
                        }




                    }
                    catch (Exception e)
                    {
                        // Errors are shown rather than rethrown, so the caller still receives the
                        // table.
                        MessageBox.Show("Greška: \r\n" + e.ToString(), "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                return ReturnTable;
            }
        }
        /// <summary>
        /// Executing some query 
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static string ExecuteNonQueryCommand(string query)
        {
            string result;
            try
            {
                connection.Open();
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = query; // it should start with UPDATE, INSERT INTO, DELETE FROM
                cmd.ExecuteNonQuery();
                // An empty string means success; otherwise the exception message is returned for
                // the caller to show.
                result = "";
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            connection.Close();
            return result;
        }

        /// <summary>
        /// Retrieving value from selected record
        /// </summary>
        /// <param name="querytext"></param>
        /// <returns></returns>
        internal static string ReadSQLiteCommand(string querytext)
        {
            string result = "";

            try
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(querytext, connection);
                SQLiteDataReader myreader = cmd.ExecuteReader();
                // Concatenates the first column of every row, so rows "3" and "4" give "34".
                while (myreader.Read())
                {
                    result += myreader[0].ToString();
                }
                // No rows, or only empty values, yield "1". On an exception, the text gathered so
                // far is returned, which is empty if opening or executing failed.
                if (result == "") result = "1";
                myreader.Close();
                connection.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Greška", MessageBoxButton.OK, MessageBoxImage.Error);
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Executing scalar value, mainly used for check
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static string ExecuteScalarCommand(string query)
        {
            string result;
            try
            {
                connection.Open();
                SQLiteCommand cmd = connection.CreateCommand();
                cmd.CommandText = query;
                // ExecuteScalar gives null only when no row comes back. So "" means a row was
                // found, null means none, and any other text is an exception message.
                if (cmd.ExecuteScalar() != null)
                    result = "";
                else
                    result = null;
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            connection.Close();
            return result;
        }

        /// <summary>
        /// Getting data for arh knjiga
        /// </summary>
        internal static void PrepareMainBookForPrinting(string YearFrom, string YearTo)
        {
            using (IDbConnection cnn = new SQLiteConnection(SqLiteDb.connectionString))
            {
                // Only documents whose whole span lies inside the interval are kept. With 2010 to
                // 2015, a document from 2009 to 2012 is left out. Dapper opens the closed
                // connection itself.
                var output = cnn.Query<ArchiveBookMain>("SELECT * FROM Main WHERE DocCreationYear >= @YearFrom AND DocCessationYear <= @YearTo", new DynamicParameters(new { YearFrom, YearTo }));
                archDocuments = output.ToList();
            }
        }

        internal static void PrepareCategoriesForPrinting()
        {
            using (IDbConnection cnn = new SQLiteConnection(SqLiteDb.connectionString))
            {
                var output = cnn.Query<ArchiveBookCategories>("SELECT * FROM Categories", new DynamicParameters());
                archCategories = output.ToList();
            }
        }


        /// <summary>
        /// Export DB file
        /// </summary>
        /// <returns></returns>
        internal static bool ExportDb()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                // The suggested name is CustomArchiveFileName followed by today's date as
                // ddMMyyyy.
                dlg.FileName = $"{CustomArchiveFileName}{DateTime.Today.ToString("ddMMyyyy", CultureInfo.InvariantCulture)}.sqlite"; // Default file name
                dlg.Filter = "SQLite database file (.sqlite)|*.sqlite";

                // Show save file dialog box
                bool? result = dlg.ShowDialog();

                // Process save file dialog box results
                if (result == true)
                {
                    File.Copy(DbFilePath, dlg.FileName, true);
                }
                // This returns true even when the dialog is cancelled, and false only when an
                // exception occurs.
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Import DB file
        /// </summary>
        /// <returns></returns>
        internal static string ImportDb()
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.FileName = $"{CustomArchiveFileName}*.sqlite"; // Default file name
                dlg.Filter = "SQLite database file (.sqlite)|*.sqlite";

                // Show open file dialog box
                bool? result = dlg.ShowDialog();

                // Process open file dialog box results
                if (result == true)
                {
                    if (File.Exists(DbFilePath))
                    {
                        // Declining the overwrite returns null, the same result as cancelling the
                        // dialog.
                        if (MessageBox.Show(TextConversion.Translate("Datoteka baze podataka već postoji. Ovim postupkom ćete prepisati sadašnju bazu podataka.") + " \r\n\r\n" + TextConversion.Translate("Želite li nastaviti?") + " \r\n\r\n" + TextConversion.Translate("Tip: Ako niste sigurni šta da radite prvo eksportujte sadašnju bazu podataka. "), TextConversion.Translate("Konfirmacija prepisivanja baze podataka"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            return null;
                    }
                    // Replaces the working database file. "" reports success, null a cancel or a
                    // declined overwrite, and other text an exception message.
                    File.Copy(dlg.FileName, DbFilePath, true);
                    return "";
                }

            }
            catch (Exception e)
            {
                return e.Message;
            }
            return null;
        }
    }
}
