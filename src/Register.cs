using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ArchiveBook
{
    /// <summary>
    /// Index order of Register.RegistrationTypes_Ser
    /// </summary>
    internal enum RegistrationType
    {
        Trial = 0,
        Personal = 1,
        Business = 2,
        Student = 3,
        Educational = 4,
        Governmental = 5,
        NonProfit = 6
    }

    /// <summary>
    /// Registration of the program. Without a valid registration the program works in demo mode.
    /// </summary>
    internal static class Register
    {
        internal static readonly string[] RegistrationTypes_Ser = { "Probna", "Lična", "Poslovna", "Studentska", "Obrazovna", "Državna", "Neprofitna" };
        internal static readonly string[] RegistrationPeriod_Ser = { "14 dana", "30 dana", "90 dana", "180 dana", "Jedna godina", "10 godina", "Neograničen" };
        internal const int UnlimitedPeriod = 6;

        // The registration key is cut to this many characters, five groups of five.
        private const int RegistrationKeyLength = 25;
        private const string RegistrationSecret = "Ark1vSk@Knj1gaPr1merS0ftKljuc#24";
        private const string RecordSecret = "Zap1sRegistrac1jeArh1vskeKnj1ge!";

        internal static bool IsRegistered = false;
        internal static string NameAsRegistered = "";
        internal static string TaxIdAsRegistered = "";
        internal static int RegistrationType = (int)ArchiveBook.RegistrationType.Trial;
        internal static int RegistrationPeriod = 0;
        internal static DateTime RegistrationIssueDate = DateTime.Today;        // First registration
        internal static DateTime RegistrationModifyDate = DateTime.Today;       // Start of the current registration
        internal static DateTime RegistrationExpirationDate = DateTime.Today;
        internal static string RegistrationData = "";                           // The accepted key
        internal static string TIN_TemporaryCopy = "";

        /// <summary>
        /// Checks the key typed on the registration panel, and stores the registration when it fits the data
        /// </summary>
        /// <returns>string: the success message, or "" when the key is refused</returns>
        internal static string AssembleRegisterData(string owner, string tin, string typeText, string periodText, DateTime startDate, string key)
        {
            int type = Array.FindIndex(RegistrationTypes_Ser, t => TextConversion.Translate(t) == typeText);
            int period = Array.FindIndex(RegistrationPeriod_Ser, p => TextConversion.Translate(p) == periodText);
            string typedKey = Regex.Replace(key.ToUpper(), "[^0-9A-Z]", "");

            if (type < 0 || period < 0 || typedKey != GetRegistrationKey(owner, tin, type, period, startDate.Date))
                return "";

            // A renewal keeps the date of the first registration.
            DateTime issueDate = IsRegistered ? RegistrationIssueDate : startDate.Date;

            string record = string.Join("\n", owner, tin, type, period,
                                        startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                                        issueDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture),
                                        typedKey);

            if (!AppConfigSettings.UpdateConfigfile("registration", "RegistrationData", SecurityOperations.Encrypt(GetComputerKey(), record)))
                return "";

            SetRegistration(owner, tin, type, period, startDate.Date, issueDate, typedKey);
            IsRegistered = true;

            if (period == UnlimitedPeriod)
                return TextConversion.Translate("Program je uspešno registrovan. Registracija je neograničena.", "The program is registered successfully. The registration is unlimited.");

            return TextConversion.Translate("Program je uspešno registrovan. Registracija važi do", "The program is registered successfully. The registration is valid until") +
                   " " + Operations.GetSerbianFormattedDate(RegistrationExpirationDate);
        }

        /// <summary>
        /// Reads the stored registration of this computer
        /// </summary>
        /// <returns>string: "" when there is none or it is valid, otherwise the message about a corrupt registration</returns>
        internal static string GetRegisterData()
        {
            IsRegistered = false;
            SetRegistration("", "", (int)ArchiveBook.RegistrationType.Trial, 0, DateTime.Today, DateTime.Today, "");

            string stored = AppConfigSettings.ReadConfigValue("registration", "RegistrationData");
            if (stored == "")
                return "";

            try
            {
                string[] record = SecurityOperations.Decrypt(GetComputerKey(), stored).Split('\n');
                int type = int.Parse(record[2], CultureInfo.InvariantCulture);
                int period = int.Parse(record[3], CultureInfo.InvariantCulture);
                DateTime startDate = DateTime.ParseExact(record[4], "yyyyMMdd", CultureInfo.InvariantCulture);
                DateTime issueDate = DateTime.ParseExact(record[5], "yyyyMMdd", CultureInfo.InvariantCulture);

                if (record.Length == 7 && record[6] == GetRegistrationKey(record[0], record[1], type, period, startDate))
                {
                    SetRegistration(record[0], record[1], type, period, startDate, issueDate, record[6]);
                    IsRegistered = true;
                    return "";
                }
            }
            catch (Exception)
            {
                // A record that does not decrypt or parse is corrupt, as is one whose key does not fit.
            }

            return TextConversion.Translate("Registracioni podaci su oštećeni ili pripadaju drugom računaru. Program će funkcionisati u Demo okruženju dok se ponovo ne registruje.",
                                            "The registration data is corrupt or belongs to another computer. The program will function in Demo mode until it is registered again.");
        }

        /// <summary>
        /// Days left to the expiration of the registration: 0 on its last day, negative once it has passed
        /// </summary>
        /// <returns>int</returns>
        internal static int CheckRegistrationExpiration()
        {
            if (RegistrationPeriod == UnlimitedPeriod)
                return int.MaxValue;

            return (RegistrationExpirationDate - DateTime.Today).Days;
        }

        /// <summary>
        /// False while the registered period has not begun yet
        /// </summary>
        /// <returns>bool</returns>
        internal static bool CheckIfRegistrationIsProlonged()
        {
            return DateTime.Today >= RegistrationModifyDate;
        }

        /// <summary>
        /// The registration key in groups of five characters
        /// </summary>
        /// <returns>string</returns>
        internal static string GetReadableRegKey(string data)
        {
            return Operations.SeparateStringToParts(data, 5, "-");
        }

        private static void SetRegistration(string owner, string tin, int type, int period, DateTime startDate, DateTime issueDate, string key)
        {
            NameAsRegistered = owner;
            TaxIdAsRegistered = tin;
            RegistrationType = type;
            RegistrationPeriod = period;
            RegistrationModifyDate = startDate;
            RegistrationIssueDate = issueDate;
            RegistrationData = key;

            switch (period)
            {
                case 0: RegistrationExpirationDate = startDate.AddDays(14); break;
                case 1: RegistrationExpirationDate = startDate.AddDays(30); break;
                case 2: RegistrationExpirationDate = startDate.AddDays(90); break;
                case 3: RegistrationExpirationDate = startDate.AddDays(180); break;
                case 4: RegistrationExpirationDate = startDate.AddYears(1); break;
                case 5: RegistrationExpirationDate = startDate.AddYears(10); break;
                default: RegistrationExpirationDate = DateTime.MaxValue.Date; break;
            }
        }

        /// <summary>
        /// The key that belongs to the registration data
        /// </summary>
        private static string GetRegistrationKey(string owner, string tin, int type, int period, DateTime startDate)
        {
            string source = string.Join("\n", owner, tin, type, period, startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            string key = SecurityOperations.StringToBase36String(SecurityOperations.Encrypt(RegistrationSecret, source));

            return key.Substring(0, Math.Min(RegistrationKeyLength, key.Length)).ToUpper();
        }

        /// <summary>
        /// Encryption key of the stored registration, tied to this computer
        /// </summary>
        private static string GetComputerKey()
        {
            return (SystemOperations.GetMACAddress() + RecordSecret).Substring(0, 32);
        }
    }
}
