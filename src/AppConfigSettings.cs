using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace ArchiveBook
{
    /// <summary>
    /// Company data printed in the heading of the archive book report (data set CompanyInformation)
    /// </summary>
    public class CompanyInformation
    {
        public string FullCompanyName { get; set; }
        public string FullAddress { get; set; }
        public string ExactTIN { get; set; }
        public string RegId { get; set; }
    }

    /// <summary>
    /// The program's folder, its settings file and the values read from it
    /// </summary>
    internal static class AppConfigSettings
    {
        internal static string appDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ArchiveBook");
        internal static readonly string configFileName = "ArchiveBook.config";
        private static string ConfigFilePath => Path.Combine(appDataFolder, configFileName);

        internal static bool MaximizedScreenAtStart = false;
        internal static bool MultipleEntries = false;
        internal static int LanguageIndex = 0;      // 0:= Serbian Cyrillic; 1:= Serbian Latin; 2:= English, set only in the settings file

        internal static string FullCompanyName = "";
        internal static string FullAddress = "";
        internal static string ExactTIN = "";
        internal static string RegId = "";
        internal static List<CompanyInformation> companyInfo = new List<CompanyInformation>();

        internal static string AssemblyVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();
        internal static string AssemblyCompany => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? "";
        internal static string AssemblyDescription => Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? "";

        /// <summary>
        /// Creates what is missing at the first start: the folder, the database and the settings file
        /// </summary>
        /// <returns>int: 2 the database is missing, 1 the settings file is missing, 3 both, 0 all in place</returns>
        internal static int StartUp()
        {
            try
            {
                Directory.CreateDirectory(appDataFolder);
            }
            catch (Exception)
            {
                return 3;
            }

            if (!File.Exists(SqLiteDb.DbFilePath))
                SqLiteDb.CreateEmptyDatabase();

            if (!File.Exists(ConfigFilePath))
            {
                try
                {
                    new XDocument(new XElement("configuration",
                        new XElement("appSettings",
                            Entry("MaximizedScreenAtStart", false.ToString()),
                            Entry("MultipleEntries", false.ToString()),
                            Entry("Language", "0")),
                        new XElement("companyInformation",
                            Entry("FullCompanyName", ""),
                            Entry("FullAddress", ""),
                            Entry("ExactTIN", ""),
                            Entry("RegId", "")))).Save(ConfigFilePath);
                }
                catch (Exception)
                {
                    // Reported below as a missing settings file.
                }
            }

            return (File.Exists(SqLiteDb.DbFilePath) ? 0 : 2) + (File.Exists(ConfigFilePath) ? 0 : 1);
        }

        private static XElement Entry(string key, string value)
        {
            return new XElement("add", new XAttribute("key", key), new XAttribute("value", value));
        }

        /// <summary>
        /// Reads the program settings from the settings file
        /// </summary>
        internal static void ReadConfigFileData()
        {
            MaximizedScreenAtStart = Operations.GetBooleanFromString(ReadConfigValue("appSettings", "MaximizedScreenAtStart"), false);
            MultipleEntries = Operations.GetBooleanFromString(ReadConfigValue("appSettings", "MultipleEntries"), false);
            LanguageIndex = Operations.GetNumberFromString(ReadConfigValue("appSettings", "Language"), 0);
        }

        /// <summary>
        /// Reads one value of a section in the settings file; "" when it is not there
        /// </summary>
        internal static string ReadConfigValue(string section, string key)
        {
            try
            {
                return XDocument.Load(ConfigFilePath).Root.Element(section)?.Elements("add")
                                .FirstOrDefault(e => (string)e.Attribute("key") == key)?.Attribute("value")?.Value ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Writes one value into a section of the settings file, adding the section or the key when missing
        /// </summary>
        /// <returns>bool: false when the file cannot be read or written</returns>
        internal static bool UpdateConfigfile(string section, string key, string value)
        {
            try
            {
                XDocument config = XDocument.Load(ConfigFilePath);
                XElement sectionElement = config.Root.Element(section);
                if (sectionElement == null)
                {
                    sectionElement = new XElement(section);
                    config.Root.Add(sectionElement);
                }

                XElement entry = sectionElement.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
                if (entry == null)
                    sectionElement.Add(Entry(key, value));
                else
                    entry.SetAttributeValue("value", value);

                config.Save(ConfigFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the company data from the settings file for the printed reports
        /// </summary>
        internal static void GetCompanyInformation()
        {
            FullCompanyName = ReadConfigValue("companyInformation", "FullCompanyName");
            FullAddress = ReadConfigValue("companyInformation", "FullAddress");
            ExactTIN = ReadConfigValue("companyInformation", "ExactTIN");
            RegId = ReadConfigValue("companyInformation", "RegId");

            companyInfo = new List<CompanyInformation>
            {
                new CompanyInformation { FullCompanyName = FullCompanyName, FullAddress = FullAddress, ExactTIN = ExactTIN, RegId = RegId }
            };
        }

        /// <summary>
        /// Stores the company data in the settings file
        /// </summary>
        /// <returns>bool: false when the settings file cannot be written</returns>
        internal static bool UpdateCompanyData(string name, string address, string tin, string regId)
        {
            if (!UpdateConfigfile("companyInformation", "FullCompanyName", name) ||
                !UpdateConfigfile("companyInformation", "FullAddress", address) ||
                !UpdateConfigfile("companyInformation", "ExactTIN", tin) ||
                !UpdateConfigfile("companyInformation", "RegId", regId))
                return false;

            GetCompanyInformation();
            return true;
        }
    }
}
