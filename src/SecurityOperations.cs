/*
 * Wraps AES and BigInteger for text. Encrypt and Decrypt turn text into Base64 ciphertext and
 * back. GenerateKey returns a random AES key as Base64. StringToBase36String writes a string's
 * UTF-8 bytes as a base 36 number. Encrypt and Decrypt share no state, so Decrypt restores text
 * only when given the same key string.
 */
using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace ArchiveBook
{
    internal static class SecurityOperations
    {
        private const string alphanumeric = "0123456789abcdefghijklmnopqrstuvwxyz"; //36 character for base 36 number system

        /// <summary>
        /// Encrypt
        /// </summary>
        /// <param name="key"></param>
        /// <param name="plainText"></param>
        /// <returns></returns>
        internal static string Encrypt(string key, string plainText)
        {
            // The IV is a fresh 16-byte array with default contents, and Decrypt builds its own
            // the same way, which is what lets it reverse this output.
            byte[] iv = new byte[16];
            byte[] array;
            using (Aes aes = Aes.Create())
            {
                // The key string must give 16, 24 or 32 UTF-8 bytes, the AES key sizes, or this
                // assignment throws.
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;

                ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter streamWriter = new StreamWriter((Stream)cryptoStream))
                        {
                            streamWriter.Write(plainText);
                        }

                        // This is read only after the writer's using block, because disposing the
                        // writer closes the CryptoStream, which writes the final padded block.
                        array = memoryStream.ToArray();
                    }
                }
            }

            return Convert.ToBase64String(array);
        }


        /// <summary>
        /// Decrypt
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cipherText"></param>
        /// <returns></returns>
        internal static string Decrypt(string key, string cipherText)
        {
            byte[] iv = new byte[16];
            // Invalid Base64 throws here, and a wrong key usually fails in ReadToEnd. Neither
            // exception is caught.
            byte[] buffer = Convert.FromBase64String(cipherText);

            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

                using (MemoryStream memoryStream = new MemoryStream(buffer))
                {
                    using (CryptoStream cryptoStream = new CryptoStream((Stream)memoryStream, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader streamReader = new StreamReader((Stream)cryptoStream))
                        {
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }

        internal static string GenerateKey(int keySize = 192)
        {
            string ReturnData = "";
            using (Aes aesFactory = Aes.Create())
            {
                // 192 bits gives a 24-byte key, whose Base64 form is 32 characters.
                aesFactory.KeySize = keySize;
                aesFactory.GenerateKey();
                ReturnData = Convert.ToBase64String(aesFactory.Key);
            }

            return ReturnData;
        }

        internal static string StringToBase36String(string charsToConvert, bool bigEndian = false)
        {
            byte[] valueInBytes = Encoding.UTF8.GetBytes(charsToConvert);
            if (bigEndian) Array.Reverse(valueInBytes);
            var b = new BigInteger(valueInBytes);
            var sb = new StringBuilder();
            // Digits come out least significant first and are each inserted at the front. For
            // example, "A" is byte 65, and 65 = 1*36 + 29 gives "1t". An empty string leaves b at
            // zero and returns an empty string.
            while (b != 0)
            {
                b = BigInteger.DivRem(b, 36, out BigInteger remainder);
                // BigInteger reads the bytes as little-endian two's complement, so a high top byte
                // makes b and the remainders negative. Math.Abs maps the remainders back into the
                // table.
                sb.Insert(0, alphanumeric[Math.Abs((int)remainder)]);
            }

            return sb.ToString();
        }
    }
}
