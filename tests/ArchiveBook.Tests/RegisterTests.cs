/*
 * Checks the unregistered, refused-key and corrupt-record paths of Register. StartUp makes the
 * settings file that UpdateConfigfile must load. LanguageIndex 1 makes Translate return Latin text
 * unchanged, so the raw Serbian array entries match in AssembleRegisterData.
 */
using System;
using Xunit;

namespace ArchiveBook.Tests
{
    public class RegisterTests
    {
        public RegisterTests()
        {
            TestFolder.Reset();
            AppConfigSettings.StartUp();
            AppConfigSettings.LanguageIndex = 1;
        }

        [Fact]
        public void NothingStoredMeansUnregistered()
        {
            // Without a stored value, GetRegisterData keeps the Trial defaults it has just set and
            // returns "".
            Assert.Equal("", Register.GetRegisterData());
            Assert.False(Register.IsRegistered);
            Assert.Equal((int)RegistrationType.Trial, Register.RegistrationType);
        }

        [Fact]
        public void MadeUpKeyIsRefusedAndNothingIsStored()
        {
            // Once the dashes are stripped the key has 25 characters but does not match
            // GetRegistrationKey, so "" is returned before anything is written.
            string result = Register.AssembleRegisterData("Arhiv d.o.o.", "123456789",
                                                          Register.RegistrationTypes_Ser[(int)RegistrationType.Business],
                                                          Register.RegistrationPeriod_Ser[4], DateTime.Today, "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY");

            Assert.Equal("", result);
            Assert.Equal("", AppConfigSettings.ReadConfigValue("registration", "RegistrationData"));
            Assert.Equal("", Register.GetRegisterData());
            Assert.False(Register.IsRegistered);
        }

        [Fact]
        public void GarbageRecordIsCorruptAndStaysUnregistered()
        {
            // This stored value does not produce a valid record, so GetRegisterData returns the
            // corrupt-registration message.
            AppConfigSettings.UpdateConfigfile("registration", "RegistrationData", "bm90IGEgcmVnaXN0cmF0aW9u");

            Assert.NotEqual("", Register.GetRegisterData());
            Assert.False(Register.IsRegistered);
            Assert.Equal((int)RegistrationType.Trial, Register.RegistrationType);
        }
    }
}
