/*
 * Written for the build: symmetric encryption of settings, export files, stored credentials and
 * passwords. Text is encrypted with AES under a key and IV derived (PBKDF2) from this program's
 * own passphrase and salt and returned as Base64; the same text always gives the same cipher text,
 * so stored passwords can be compared encrypted. Decrypting text that is not such cipher text
 * throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace lanleRa.PelroTec.Engine
{
    public static class EncryptionHelper
    {
        private const string Passphrase = "lanleRa.PelroTec.Engine.EncryptionHelper";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("PelroTecSalt2026");

        private static SymmetricAlgorithm CreateAlgorithm()
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(Passphrase, Salt, 1000))
            {
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
            }
            return aes;
        }

        /// <summary>
        /// Encrypts plainText; null or empty text is returned as it is.
        /// </summary>
        public static string EncryptStringAES(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return plainText;
            using (var aes = CreateAlgorithm())
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(plainText);
                    cs.Write(bytes, 0, bytes.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Decrypts text made by EncryptStringAES; null or empty text is returned as it is.
        /// </summary>
        public static string DecryptStringAES(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
                return cipherText;
            var bytes = Convert.FromBase64String(cipherText);
            using (var aes = CreateAlgorithm())
            using (var ms = new MemoryStream(bytes))
            using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
            using (var reader = new StreamReader(cs, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static string EncryptText(string text)
        {
            return EncryptStringAES(text);
        }

        public static string DecryptText(string text)
        {
            return DecryptStringAES(text);
        }
    }
}
