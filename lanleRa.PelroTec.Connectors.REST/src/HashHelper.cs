/*
 * Signs a string with a secret key and returns the signature in percent-encoded form. GetHash
 * picks the algorithm from the hash type and calls GetHmacSha256. That method UTF-8 encodes the
 * key and the input, computes the HMAC, Base64-encodes the 32-byte digest and hands the result to
 * EncodeString, which escapes it and uppercases its hex escapes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace lanleRa.PelroTec.Connectors.REST
{
    /// <summary>Helper class used to hash an input string <see cref="RestHashType"/></summary>
    public static class HashHelper
    {
        /// <summary>Hashes the input with the input secret using the Hash Type specified returning a hashed string</summary>
        /// <param name="toBeHashed">Input string to be hashed</param>
        /// <param name="secret">Secret key to be used in the hashing</param>
        /// <param name="hashType">Hashing algorithm to be used</param>
        public static string GetHash(string toBeHashed, string secret, RestHashType hashType)
        {
            // Only HmacSha256 has a case; every other hash type reaches the final return and
            // yields an empty string.
            switch (hashType)
            {
                case RestHashType.hmac_sha_256: return GetHmacSha256(toBeHashed, secret);
            }
            return String.Empty;
        }

        /// <summary>Computes a HMAC SHA 256 hash on the given input string with the given secret key</summary>
        /// <param name="toBeHashed">Input string to be hashed</param>
        /// <param name="secret">Secret key to be used in the hashing</param>
        private static string GetHmacSha256(string toBeHashed, string secret)
        {
            var encoding = new UTF8Encoding();
            using (var algorithm = new HMACSHA256(encoding.GetBytes(secret)))
            {
                // A 32-byte digest gives 44 Base64 characters ending in '='. UrlEncode turns '+', '/'
                // and '=' into %2b, %2f and %3d, which the loop in EncodeString then makes %2B, %2F
                // and %3D.
                return EncodeString(Convert.ToBase64String(algorithm.ComputeHash(encoding.GetBytes(toBeHashed))));
            }
        }

        /// <summary>Encodes the input string replacing the reserved characters as specified in the REST specification.</summary>
        /// <param name="toEncode">String to be encoded</param>
        private static string EncodeString(string toEncode)
        {
            // URL Encode using UTF8
            toEncode = HttpUtility.UrlEncode(toEncode, Encoding.UTF8);

            //Replace the specification characters not replaced by the URL encode
            toEncode = toEncode.Replace("'", "%27").
                Replace("(", "%28").
                Replace(")", "%29").
                Replace("*", "%2A").
                Replace("!", "%21").
                Replace("%7e", "~").
                Replace("+", "%20");

            //URL Encoding creates hex values ie %cd etc, this must be converted to captital letters as per the rest spec
            StringBuilder builder = new StringBuilder(toEncode);
            for (int i = 0; i < builder.Length; i++)
            {
                // Only percent escapes are touched. The two characters after each '%' are its hex
                // digits, so a letter in either one makes both uppercase, while digits are left as
                // they are.
                if (builder[i] == '%')
                {
                    if (char.IsLetter(builder[i + 1]) || char.IsLetter(builder[i + 2]))
                    {
                        builder[i + 1] = char.ToUpper(builder[i + 1]);
                        builder[i + 2] = char.ToUpper(builder[i + 2]);
                    }
                }
            }

            return builder.ToString();
        }
    }
}
