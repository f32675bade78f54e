/*
 * Builds a registration code from a company name, a user count and a version prefix through a
 * fixed scramble. The constructor picks a five-character seed array by version prefix and throws
 * for an unknown version. Generate runs 100 rounds. Each round derives a number from the company
 * and product characters, the count and the seed, uses it to shift seven start positions and to
 * append one capital letter to a 100-letter sequence, then rotates the seed. The code is finally
 * cut from that sequence as up to seven pieces of one to three letters. The seed array is changed
 * by Generate and never reset, so a second call on the same instance can return a different code.
 */
using System;

namespace lanleRa.PelroTec.Engine
{
    public class RegKey
    {
        private const string PRODUCT = "pelrotec";

        /// <summary>
        /// _option is read only in the error text of _BuildLastCharArray.
        /// </summary>
        private int _option;
        private int _users;
        private string _company;
        private char[] _lastChar;
        private string _version;
        private bool _perUser;

        public RegKey(string companyName, int numUsers, int option, string version, bool perUser)
        {
            _company = companyName;
            _users = numUsers;
            _option = option;
            _version = version;
            _perUser = perUser;
            _BuildLastCharArray();
        }

        /// <summary>
        ///   Generates the reg key and returns it
        /// </summary>
        public string Generate()
        {
            // Only an empty name is rejected here. Without this check, an empty name would throw a
            // DivideByZeroException from i % _company.Length in _GenerateLetterCode.
            if (_company == String.Empty) { throw new Exception("The sitename is empty"); }

            string regCode = "";
            int[] newPos = new int[7];
            int[] newLength = new int[7];
            string newSeq = "";
            // The rounds must run in order, because each letter code adds up the seed characters
            // that the previous round rotated.
            for (int i = 1; (i <= 100); i++)
            {
                long letterCode = _GenerateLetterCode(i);
                newPos = _ShuffleStartPositions(newPos, letterCode, i);
                int ascii = _ConvertToAscii(letterCode);
                newSeq = newSeq + ((char)ascii).ToString();
                _ShuffleLastCharacters(ascii);
            }

            for (int i = 0; (i < 7); i++)
            {
                // Each piece length is 1 to 3, taken from the sum of mirrored positions. For
                // example, positions 10 and 5 give (15 % 3) + 1 = 1.
                newLength[i] = ((newPos[(6 - i)] + newPos[i]) % 3) + 1;
            }

            for (int i = 0; (i < 7); i++)
            {
                // A position of 0 adds no piece. With a non-negative user count, positions stay
                // between 0 and 90, so Substring(pos - 1, up to 3) stays inside the 100 letters:
                // position 90 with length 3 reads indexes 89 to 91.
                if (newPos[i] != 0)
                {
                    regCode = regCode + newSeq.Substring(newPos[i] - 1, newLength[i]);
                }
            }

            return regCode;
        }

        public int _ConvertToAscii(long num)
        {
            // Maps a number to a capital letter from A to Z. For example, 100 % 26 = 22, and 22 +
            // 65 = 87, which is 'W'.
            return (int)((num % 26) + (long)65);
        }

        public void _ShuffleLastCharacters(int ascii)
        {
            // Shifts the seed left by one and copies the new first character into the last slot.
            // It then overwrites slot ascii % 5 with the new letter: for ascii 87 that is slot 2.
            // The loop bound relies on _lastChar having exactly five entries, which every version
            // branch supplies.
            for (int i = 0; i < 4; i++)
            {
                _lastChar[i] = _lastChar[i + 1];
            }

            _lastChar[_lastChar.Length - 1] = _lastChar[0];
            _lastChar[ascii % 5] = (char)ascii;
        }

        public int[] _ShuffleStartPositions(int[] startPos, long letterCode, int indexer)
        {
            for (int i = 3; (i <= 9); i++)
            {
                // Updates the seven positions in place and keeps each one below 91. Slot indexer %
                // 7 may already have been updated earlier in this same loop before it is read. The
                // same array is returned, not a new one.
                startPos[i - 3] = (startPos[i - 3] + startPos[indexer % 7] + (int)(letterCode % (long)indexer) + i) % 91;
            }

            return startPos;
        }

        public long _GenerateLetterCode(int i)
        {
            // Per-user keys mix in the user count; all other keys use a fixed 99.
            int countToUse = _perUser ? _users : 99; 

            // Generate only passes 1 to 100, so this guard matters only for other callers of this
            // public method.
            if ((i < 1 | i > 100))
            {
                throw new Exception("i is out of range! " + i);
            }

            // Both strings are indexed with wrap-around. For example, with i = 13 and the company
            // name "Acme", index 13 % 4 = 1 is used, and the product text uses index 13 % 12 = 1.
            long letterCode = ((long)_company[i % _company.Length] * PRODUCT[i % PRODUCT.Length]) + countToUse;
            foreach (char c in _lastChar)
            {
                letterCode += c;
            }

            return letterCode;
        }

        private void _BuildLastCharArray()
        {
            // The version is matched by prefix and the first matching branch wins. A null version
            // throws a NullReferenceException here.
            if (_version.IndexOf("v10") == 0)
            {
                try
                {
                    _lastChar = new char[] { 'L', 'F', 'P', 'C', 'B' };
                }
                catch
                {
                    throw new Exception("Unknown RegKey option: " + _option.ToString());
                }

            }
            else if (_version.IndexOf("2010") == 0)
            {
                try
                {
                    _lastChar = new char[] { 'Y', 'H', 'J', 'M', 'A' };
                }
                catch
                {
                    throw new Exception("Unknown RegKey option: " + _option.ToString());
                }

            }
            else if (_version.IndexOf("2012") == 0)
            {
                try
                {
                    _lastChar = new char[] { 'C', 'M', 'I', 'F', 'H' };
                }
                catch
                {
                    throw new Exception("Unknown RegKey option: " + _option.ToString());
                }
            }
            else if (_version.IndexOf("2013") == 0)
            {
                try
                {
                    _lastChar = new char[] { 'L', 'A', 'P', 'O', 'D' };
                }
                catch
                {
                    throw new Exception("Unknown RegKey option: " + _option.ToString());
                }
            }
            else if (_version.IndexOf("2014") == 0)
            {
                try
                {
                    _lastChar = new char[] { 'E', 'D', 'C', 'B', 'A' };
                }
                catch
                {
                    throw new Exception("Unknown RegKey option: " + _option.ToString());
                }
            }
            else
            {
                // An unknown version throws from the constructor, so no instance ever exists
                // without a seed array.
                throw new Exception("Unknown version: " + _version);
            }
        }
    }
}
